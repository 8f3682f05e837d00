using UnityEngine;

public class FadeInAllSprites : MonoBehaviour {
	public tk2dSprite[] sprites;
	private Color color;
	public float intensity = 2;
	private float offset = 1;
	
	void Start () {
		// Alpha starts at 0 and rises until Update disables this past 1; only the alpha is
		// applied to the sprites.
		color = new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void Update () {
		color.a += offset*intensity*Time.deltaTime;
		if(color.a < 0) {
			color.a = 0;
			offset = 1;
		} else if(color.a > 1) {
			enabled = false;
		}
		foreach(tk2dSprite sprite in sprites) {
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, color.a);
		}
	}
	
	public void resetToOrignal()
	{
		foreach(tk2dSprite sprite in sprites)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,1);
		}
	}
}
