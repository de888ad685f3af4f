using UnityEngine;

namespace Telbevex.SpriteDeformerTools {
[System.Serializable]
public class Edge
{
    public SpritePoint point1;
    public SpritePoint point2;

    public Edge(SpritePoint p1, SpritePoint p2)
    {
        point1 = p1;
        point2 = p2;
    }

    /// <summary>
    /// Returns the closest point on the segment, in sprite coordinates. t is clamped to 0..1 so the
    /// result stays between the ends. With ends (0,0) and (2,0), the point (3,1) gives t = 1.5,
    /// clamped to 1, so the result is (2,0).
    /// </summary>
    public Vector2 GetClosest(Vector2 point)
    {
        // Get dot product of point and line segment
        Vector2 c = point2.spritePosition - point1.spritePosition; //C = V
        float V2 = c.x * c.x + c.y * c.y; // |V|2       Comparison. The result is a scale, that is to be compared with
        float t = Mathf.Clamp01(((point.x - point1.spritePosition.x) * c.x + (point.y - point1.spritePosition.y) * c.y) / V2); // t = (P – A) · V / |V|2

        return point1.spritePosition + t * c; // p = A + t * V
    }

    public bool ContainsPoint(SpritePoint p)
    {
        // Compares references, so an equal but separate SpritePoint does not count.
        if (p == point1 || p == point2) { return true; }
        return false;
    }
}
}
