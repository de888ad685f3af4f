/*
 * Pans the attached camera while the left mouse button is held, by the world-space gap between the
 * grab point and the cursor.
 */
using UnityEngine;

namespace Telbevex.CameraUtilities {
public class DragCamera2D : MonoBehaviour
{
    Vector2 lastPos;
    bool drag = false;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            drag = true;
            lastPos = (Vector2)GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
        }

        if (drag)
        {
            Vector2 d = (Vector2)GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
            // lastPos stays fixed, so after this shift the cursor maps back onto the grab point.
            GetComponent<Camera>().transform.position += (Vector3)(lastPos-d);
        }

        if (Input.GetMouseButtonUp(0))
        {
            drag = false;
        }
    }

    public void reset()
    {
        lastPos = (Vector2)GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
    }
}
}
