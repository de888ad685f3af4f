/*
 * Pairs a 2D position with an Edge. The empty constructor leaves both fields at their defaults.
 */
using UnityEngine;

namespace Telbevex.SpriteDeformerTools {
public class EdgeDivider
{
    public Edge edge;
    public Vector2 position;

    public EdgeDivider() { }

    public EdgeDivider(Vector2 position, Edge edge)
    {
        this.position = position;
        this.edge = edge;
    }
}
}
