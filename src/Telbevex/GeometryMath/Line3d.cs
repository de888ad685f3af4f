using UnityEngine;

namespace Telbevex.GeometryMath {
public class Line3d
{
    /// <summary>
    /// Projects onto the infinite line, so the result can lie beyond either end. A zero-length line
    /// returns lineStart.
    /// </summary>
    public static Vector3 closestPointInLine(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
    {
        Vector3 c = lineEnd - lineStart; //C = V
        float V2 = Vector3.SqrMagnitude(c); // |V|2
        float t = V2 > 0f ? Vector3.Dot(point - lineStart, c) / V2 : 0f; // t = (P – A) · V / |V|2
        return (lineStart + t * c); // p = A + t * V
    }

    /// <summary>
    /// Like closestPointInLine, but t is clamped. For the point (5,1,0) and the line
    /// (0,0,0)-(2,0,0), t = 2.5 is clamped to 1, giving (2,0,0).
    /// </summary>
    public static Vector3 closestPointInSegment(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
    {
        // Get dot product of point and line segment
        Vector3 c = lineEnd - lineStart; //C = V
        float V2 = Vector3.SqrMagnitude(c); // |V|2       Comparison. The result is a scale, that is to be compared with
        float t = V2 > 0f ? Mathf.Clamp01(Vector3.Dot(point - lineStart, c) / V2) : 0f; // t = (P – A) · V / |V|2

        return (lineStart + t * c); // p = A + t * V
    }
}
}
