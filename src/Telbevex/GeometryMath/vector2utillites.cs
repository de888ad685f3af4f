/*
 * Returns a 0–360 angle measured clockwise. From (1,0) to (0,1), the cross product is positive, so
 * the result is 270.
 */
using UnityEngine;

namespace Telbevex.GeometryMath {
public static class Vector2Utillites
{
    public static float AngleFromTo(Vector2 from, Vector2 to)
    {
        float angle = Vector2.Angle(from, to);

        if (Vector3.Cross(from, to).z > 0)
            angle = 360 - angle;

        return angle;
    }
}
}
