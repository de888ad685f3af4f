using UnityEngine;

namespace Telbevex.SpriteDeformerTools {
/// <summary>
/// A point in sprite coordinates (0..1 across the sprite), moved by offset2d and coloured by color.
/// </summary>
[System.Serializable]
public class SpritePoint
{
    public Vector2 spritePosition;
    public Vector2 offset2d;
    public Color color = Color.white;

    public SpritePoint(float x, float y)
    {
        spritePosition = new Vector2(x, y);
    }
}
}
