using UnityEngine;
using Telbevex.SpriteDeformerTools;

public class EXAMPLE_createSpriteDeformer : MonoBehaviour
{
    public Sprite sprite;
    public Material material;

    SpriteDeformerStatic mySprite;
    SpritePoint centerPoint;

    void Start()
    {
        //Create instance of Telbevex.SpriteDeformerTools.SpriteDeformerStatic
        mySprite = gameObject.AddComponent<SpriteDeformerStatic>();

        //Set sprite, material (without material Unity will use standard sprite material)
        mySprite.sprite = sprite;
        mySprite.material = material;

        //With code above sprite will be interpretet as rectangle
        //Add four points and four edges to handle rectangle
        mySprite.SetRectanglePoints();

        //You can create custom points
        centerPoint = new SpritePoint(0.5f, 0.5f);
        //If center of sprite is point of rotation you don't need to add to bounds it - set false
        mySprite.AddPoint(centerPoint, false);

        //New points will effect mesh. Bounds of sprite mesh don't have points out of sprite borders.
        //You need change it by your own to save collider size and sorting order.
        Bounds bounds = mySprite.bounds;
        // Grows the bounds to take in every point, since added points can lie outside the sprite
        // and the bounds set the collider size and sorting.
        foreach (SpritePoint p in mySprite.points)
        {
            bounds.Encapsulate(mySprite.SpritePositionToLocal(p.spritePosition));
        }
        mySprite.bounds = bounds;
        mySprite.UpdateMeshImmediate();
    }

    void Update()
    {
        // Moves the center point around a circle of radius 0.3, once every 2π seconds (about 6.28
        // s).
        centerPoint.offset2d = new Vector2(Mathf.Cos(Time.time) * 0.3f, Mathf.Sin(Time.time) * 0.3f);
        // Marks the offsets as changed for the deformer.
        mySprite.dirty_offset = true;

        // PingPong goes from 0 to 1 and back every 2 seconds, so the colour swings from blue to
        // red and back.
        float lrp = Mathf.PingPong(Time.time, 1);

        centerPoint.color = Color.Lerp(Color.blue, Color.red, lrp);
        mySprite.dirty_color = true;
    }
}
