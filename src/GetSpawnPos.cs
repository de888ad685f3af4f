/*
 * On Start, treats the object's position as viewport coordinates and stores the matching world
 * point.
 */
using UnityEngine;

public class GetSpawnPos : MonoBehaviour
{
    [SerializeField]
    public Vector3 screenPos;
    // Use this for initialization
    void Start()
    {
        screenPos = transform.position;
        screenPos = Camera.main.ViewportToWorldPoint(transform.position);
    }
}
