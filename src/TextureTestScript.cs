/*
 * Builds a sprite from a texture at one pixel per unit and places it over this sprite, one unit
 * nearer on z and scaled to the same size.
 */
using UnityEngine;

public class TextureTestScript : MonoBehaviour {


    public Texture2D tex;
	void Start ()
    {

        tk2dSprite basesprite = GetComponent<tk2dSprite>();

        Bounds basebounds = basesprite.GetBounds();

        float width = basebounds.size.x;
        float height = basebounds.size.y;

        GameObject quad = tk2dSprite.CreateFromTexture(tex, tk2dSpriteCollectionSize.PixelsPerMeter(1), new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
        quad.transform.position = transform.position;

        Bounds b = quad.GetComponent<tk2dSprite>().GetBounds();
        quad.transform.Translate(0, 0, -1);
        // If the base is 200 wide and the texture sprite 100, the x scale is 2.
        quad.transform.localScale = new Vector3(width / b.size.x, height / b.size.y, 1);
	}
	
	void Update ()
    {
	}
}
