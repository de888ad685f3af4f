/*
 * Moves its own object, on Awake, to a point given in viewport coordinates by startVal and
 * converted through the main camera. An object named TreeHolder first gets a different viewport x
 * on some screen shapes.
 */
using UnityEngine;

public class SetStartPos : MonoBehaviour
{
    ///top/middle/bottom
    public Vector3 startVal;

    public Vector3 startPos;
    public Transform objToSet;
    // Use this for initialization

    void Awake()
    {
        if (name == "TreeHolder")
        {
            if (Camera.main.aspect >= 1.7)
            {
            Debug.Log("16:9");
            }
            else if (Camera.main.aspect >= 1.5)
            {
                Debug.Log("3:2");
            }
            else if (Camera.main.aspect >= 1.33)
            {
                // Only aspects from 1.33 up to below 1.5 change startVal. Wider screens just log a
                // message, and narrower ones keep the inspector value.
                startVal = new Vector3(2.7f, startVal.y, startVal.z);
            }
        }
        objToSet = this.transform;
        startPos = Camera.main.ViewportToWorldPoint(startVal);
        objToSet.position = startPos;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
