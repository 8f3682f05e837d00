// Small working replacement of 2D Toolkit's tk2dSprite: keeps colour, scale, sprite id and size; no drawing.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    static Dictionary<string, int> spriteIds = new Dictionary<string, int>();

    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int spriteId;
    public Vector3 size;

    public int GetSpriteIdByName(string name)
    {
        if (!spriteIds.ContainsKey(name))
        {
            spriteIds[name] = spriteIds.Count;
        }
        return spriteIds[name];
    }

    public Bounds GetBounds()
    {
        return new Bounds(Vector3.zero, new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z));
    }

    /// <summary>
    /// The texture and anchor arguments are ignored here; only the region size over pixelsPerMeter
    /// is kept, while 2D Toolkit builds a drawable sprite from that texture region.
    /// </summary>
    public static GameObject CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
    {
        GameObject go = new GameObject("Sprite");
        go.AddComponent<tk2dSprite>().size = new Vector3(region.width / size.pixelsPerMeter, region.height / size.pixelsPerMeter, 0);
        return go;
    }
}
