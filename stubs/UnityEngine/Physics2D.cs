// A stand-in of Unity's 2D physics: box colliders, a point raycast (zero direction) and trigger overlaps.
// No real physics.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        Vector2 min => (Vector2)transform.position + offset - 0.5f * size;
        Vector2 max => (Vector2)transform.position + offset + 0.5f * size;

        internal bool Holds(Vector2 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;

        internal bool Overlaps(BoxCollider2D o) => min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y;

        public override string ToString() => base.ToString() + " size " + size + ", offset " + offset + (isTrigger ? ", trigger" : "");
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // With a zero direction: the first enabled box collider on a layer in the mask that holds the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (BoxCollider2D c in Engine.All<BoxCollider2D>())
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Holds(origin)) return new RaycastHit2D { collider = c };
            return new RaycastHit2D();
        }
    }
}
