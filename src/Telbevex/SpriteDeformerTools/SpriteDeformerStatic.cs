using System.Collections.Generic;
using UnityEngine;

namespace Telbevex.SpriteDeformerTools {
/// <summary>
/// Draws a sprite as a mesh with one vertex per point, so moving a point's offset deforms the sprite.
/// </summary>
public class SpriteDeformerStatic : MonoBehaviour
{
    public Sprite sprite;
    public Material material;
    public List<SpritePoint> points = new List<SpritePoint>();
    public List<Edge> edges = new List<Edge>();
    public Bounds bounds;
    public bool dirty_offset;
    public bool dirty_color;

    Mesh mesh;

    void Update()
    {
        // Offsets move the vertices and colours recolour them; the triangles stay.
        if (dirty_offset)
        {
            mesh.vertices = Vertices();
            dirty_offset = false;
        }
        if (dirty_color)
        {
            mesh.colors = Colors();
            dirty_color = false;
        }
    }

    /// <summary>
    /// Adds the sprite's four corners and the four edges between them.
    /// </summary>
    public void SetRectanglePoints()
    {
        SpritePoint[] corners = { new SpritePoint(0, 0), new SpritePoint(1, 0), new SpritePoint(1, 1), new SpritePoint(0, 1) };
        bounds = new Bounds(SpritePositionToLocal(corners[0].spritePosition), Vector3.zero);
        for (int i = 0; i < corners.Length; i++)
        {
            AddPoint(corners[i], true);
            edges.Add(new Edge(corners[i], corners[(i + 1) % corners.Length]));
        }
    }

    public void AddPoint(SpritePoint point, bool addToBounds)
    {
        points.Add(point);
        if (addToBounds)
        {
            bounds.Encapsulate(SpritePositionToLocal(point.spritePosition));
        }
    }

    /// <summary>
    /// (0,0) is the sprite's bottom-left corner and (1,1) its top-right, in the object's local space.
    /// </summary>
    public Vector3 SpritePositionToLocal(Vector2 spritePosition)
    {
        Bounds b = sprite.bounds;
        return new Vector3(b.min.x + spritePosition.x * b.size.x, b.min.y + spritePosition.y * b.size.y, 0);
    }

    public void UpdateMeshImmediate()
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        if (!filter) filter = gameObject.AddComponent<MeshFilter>();
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        if (!meshRenderer) meshRenderer = gameObject.AddComponent<MeshRenderer>();
        meshRenderer.material = material;

        // The uv is the point's place in the sprite's rect of its texture.
        Rect r = sprite.rect;
        Vector2[] uv = new Vector2[points.Count];
        for (int i = 0; i < points.Count; i++)
        {
            Vector2 p = points[i].spritePosition;
            uv[i] = new Vector2((r.x + p.x * r.width) / sprite.texture.width, (r.y + p.y * r.height) / sprite.texture.height);
        }
        mesh = new Mesh();
        mesh.vertices = Vertices();
        mesh.uv = uv;
        mesh.colors = Colors();
        mesh.triangles = Triangulate();
        mesh.bounds = bounds;
        filter.mesh = mesh;
    }

    Vector3[] Vertices()
    {
        Vector3[] vertices = new Vector3[points.Count];
        for (int i = 0; i < points.Count; i++)
        {
            vertices[i] = SpritePositionToLocal(points[i].spritePosition) + (Vector3)points[i].offset2d;
        }
        return vertices;
    }

    Color[] Colors()
    {
        return points.ConvertAll(p => p.color).ToArray();
    }

    /// <summary>
    /// Delaunay triangulation (Bowyer-Watson) of the points' sprite positions, every point a corner,
    /// turned clockwise as Unity draws front faces.
    /// </summary>
    int[] Triangulate()
    {
        int n = points.Count;
        List<Vector2> p = points.ConvertAll(sp => sp.spritePosition);
        // A triangle far around the points (sprite coordinates lie near 0..1); its corners go at the end.
        p.Add(new Vector2(-1000, -1000));
        p.Add(new Vector2(1000, -1000));
        p.Add(new Vector2(0, 1000));
        List<int[]> triangles = new List<int[]> { new[] { n, n + 1, n + 2 } };
        for (int i = 0; i < n; i++)
        {
            List<int[]> bad = triangles.FindAll(t => InCircumcircle(p[t[0]], p[t[1]], p[t[2]], p[i]));
            triangles.RemoveAll(bad.Contains);
            // The edges that only one removed triangle has bound the hole, which is filled by a fan from the new point.
            foreach (int[] t in bad)
            {
                for (int e = 0; e < 3; e++)
                {
                    int a = t[e], b = t[(e + 1) % 3];
                    if (!bad.Exists(o => o != t && System.Array.IndexOf(o, a) >= 0 && System.Array.IndexOf(o, b) >= 0))
                        triangles.Add(new[] { a, b, i });
                }
            }
        }
        List<int> result = new List<int>();
        foreach (int[] t in triangles)
        {
            if (t[0] < n && t[1] < n && t[2] < n)
                result.AddRange(Cross(p[t[0]], p[t[1]], p[t[2]]) > 0 ? new[] { t[0], t[2], t[1] } : t);
        }
        return result.ToArray();
    }

    static double Cross(Vector2 a, Vector2 b, Vector2 c)
    {
        return (double)(b.x - a.x) * (c.y - a.y) - (double)(b.y - a.y) * (c.x - a.x);
    }

    static bool InCircumcircle(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
    {
        double ax = a.x - d.x, ay = a.y - d.y, bx = b.x - d.x, by = b.y - d.y, cx = c.x - d.x, cy = c.y - d.y;
        double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
        return Cross(a, b, c) > 0 ? det > 0 : det < 0;
    }
}
}
