/*
 * Checks the geometry helpers on small cases worked by hand, then loads the deformer scene through
 * Play and inspects the mesh it builds. Point results go through Near, which passes anything
 * within 1e-4 in distance, so float rounding passes while a wrong clamp or axis fails. The
 * centre-vertex checks compare against values computed from the Time.time that the wait leaves.
 */
using System.Linq;
using Telbevex.GeometryMath;
using Telbevex.SpriteDeformerTools;
using UnityEngine;
using Xunit;
using static Play;

public class GeometryTests
{
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void Line3dClampsTheSegmentButNotTheLine()
    {
        Vector3 start = Vector3.zero, end = new Vector3(2, 0, 0);
        // (5,1,0) projects to x = 5, past the end at x = 2. The segment answer clamps to the end,
        // while the line answer in the last check keeps x = 5.
        Near(new Vector3(2, 0, 0), Line3d.closestPointInSegment(new Vector3(5, 1, 0), start, end));
        Near(new Vector3(0, 0, 0), Line3d.closestPointInSegment(new Vector3(-3, 1, 0), start, end));
        Near(new Vector3(1, 0, 0), Line3d.closestPointInSegment(new Vector3(1, 4, 0), start, end));
        Near(new Vector3(5, 0, 0), Line3d.closestPointInLine(new Vector3(5, 1, 0), start, end));
    }

    [Fact]
    public void Plane3dCastsRaysAndMeasuresAlongItsAxes()
    {
        Plane3d plane = new Plane3d(new Vector3(1, 2, 3), Quaternion.identity);
        // The ray starts 10 below the plane's z of 3, with a direction of length 2, so it hits
        // after five lengths, at (4,5,3). The direction need not be a unit vector.
        Near(new Vector3(4, 5, 3), plane.rayCast(new Ray(new Vector3(4, 5, -7), new Vector3(0, 0, 2))));
        Near(new Vector3(3, 4, -2), plane.globalToLocal(new Vector3(4, 6, 1)));
        // Turned 90 degrees about z: right becomes up and up becomes left.
        float s = Mathf.Sqrt(0.5f);
        Plane3d turned = new Plane3d(new Vector3(1, 2, 3), new Quaternion(0, 0, s, s));
        // (2,2,3) lies (1,0,0) from the origin. That has dot 0 with the turned right (0,1,0) and
        // -1 with the turned up (-1,0,0), giving (0,-1,0).
        Near(new Vector3(0, -1, 0), turned.globalToLocal(new Vector3(2, 2, 3)));
    }

    [Fact]
    public void PolygonHoldsPointsInsideOnly()
    {
        // An L shape, so the notch is outside though within the bounding box.
        Vector2[] l = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 2), new Vector2(0, 2) };
        // (0.5,1.5) is in the upper arm, (1.5,1.5) in the notch, and (3,0.5) lies right of the
        // whole shape.
        Assert.True(Polygon.isBelong(l, new Vector2(0.5f, 1.5f)));
        Assert.False(Polygon.isBelong(l, new Vector2(1.5f, 1.5f)));
        Assert.False(Polygon.isBelong(l, new Vector2(3, 0.5f)));
    }

    [Fact]
    public void AngleFromToCountsClockwiseTurnsUpTo360()
    {
        Assert.Equal(90, Vector2Utillites.AngleFromTo(new Vector2(1, 0), new Vector2(0, -1)), 3);
        // (0,1) is a quarter turn counter-clockwise from (1,0), which counted clockwise is 270.
        Assert.Equal(270, Vector2Utillites.AngleFromTo(new Vector2(1, 0), new Vector2(0, 1)), 3);
    }

    [Fact]
    public void EdgeFindsTheClosestPointAndKnowsItsOwnPoints()
    {
        SpritePoint a = new SpritePoint(0, 0), b = new SpritePoint(2, 0);
        Edge edge = new Edge(a, b);
        Near(new Vector2(2, 0), edge.GetClosest(new Vector2(3, 1)));
        Near(new Vector2(1, 0), edge.GetClosest(new Vector2(1, 5)));
        Assert.True(edge.ContainsPoint(b));
        // A new point with a's coordinates is not contained, so the edge is expected to match its
        // points by identity, not by position.
        Assert.False(edge.ContainsPoint(new SpritePoint(0, 0)));
    }

    [Fact]
    public void SpriteDeformerMeshCoversTheSpriteAndMovesItsCentre()
    {
        Load("deformer");
        Run("wait 1");
        Mesh mesh = Get<MeshFilter>("Deformer").mesh;
        Assert.Equal(5, mesh.vertices.Length);
        Assert.Equal(new Vector2(1, 1), mesh.uv[2]);
        // Clockwise triangles, none flat, whose areas add up to the whole sprite: it is covered once.
        float[] areas = Enumerable.Range(0, mesh.triangles.Length / 3).Select(t =>
        {
            Vector2 p = mesh.uv[mesh.triangles[3 * t]], q = mesh.uv[mesh.triangles[3 * t + 1]], r = mesh.uv[mesh.triangles[3 * t + 2]];
            // Negated cross product over two. For p (0,0), q (0,1), r (1,1) it is -(0·1 − 1·1)/2 =
            // 0.5, so clockwise triangles in UV space come out positive.
            return -((q.x - p.x) * (r.y - p.y) - (q.y - p.y) * (r.x - p.x)) / 2;
        }).ToArray();
        Assert.All(areas, area => Assert.True(area > 0));
        Assert.Equal(1, areas.Sum(), 4);
        Assert.Equal(5, mesh.triangles.Distinct().Count());
        // The centre point circles with the time and swings from blue to red.
        float t = Time.time;
        Near(new Vector3(Mathf.Cos(t) * 0.3f, Mathf.Sin(t) * 0.3f, 0), mesh.vertices[4]);
        // PingPong(t, 1) runs from 0 to 1 and back every 2 s; at t = 1.5 it gives 0.5, a halfway
        // blend.
        Assert.Equal(Color.Lerp(Color.blue, Color.red, Mathf.PingPong(t, 1)), mesh.colors[4]);
        Assert.Equal(Color.white, mesh.colors[0]);
        Assert.Equal(new Vector3(2.56f, 2.56f, 0), Get<MeshFilter>("Deformer").mesh.bounds.size);
    }
}
