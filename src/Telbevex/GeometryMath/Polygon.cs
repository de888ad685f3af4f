/*
 * Tests whether a point lies inside a polygon by even-odd crossing. Each edge that spans the
 * point's y flips the result if it meets that y to the left of the point. An empty array returns
 * false.
 */
using UnityEngine;

namespace Telbevex.GeometryMath {
public class Polygon
{
    //IsBelong(point)
    // O(n), n = number of vertex. 
    public static bool isBelong(Vector2[] polyPoints, Vector2 point)
    {
        int polySides = polyPoints.Length;
        int j = polySides - 1;
        bool res = false;

        for (int i = 0; i < polySides; i++)
        {
            // The half-open y range counts a shared vertex once and skips horizontal edges, which
            // keeps the division below nonzero.
            if ((polyPoints[i].y <= point.y && point.y < polyPoints[j].y) ||
                (polyPoints[j].y <= point.y && point.y < polyPoints[i].y))

                if (point.x > (polyPoints[j].x - polyPoints[i].x) *
                   (point.y - polyPoints[i].y) / (polyPoints[j].y - polyPoints[i].y) +
                    polyPoints[i].x)
                {
                    res = !res;
                }
            j = i;
        }
        return res;
    }
}
}
