using UnityEngine;

public class FadeOutAllSprites : MonoBehaviour {
	public tk2dSprite[] sprites;
	private Color color;
	public float intensity = 2;
	private float offset = -1;
	
	// Use this for initialization
	void Start () {
		// Alpha starts above 1, so the first frame clamps it to 1 and sets every sprite to white
		// at full alpha before the fade.
		color = new Color(255, 255, 255, 255);
	}
	
	// Update is called once per frame
	void Update () {
		color.a += offset*intensity*Time.deltaTime;
		if(color.a > 1) {
			color.a = 1;
			offset = -1;
		} else if(color.a < 0) {
			// Stops once alpha drops below zero; the sprites keep the slightly negative alpha set
			// on that frame.
			enabled = false;
		}
		foreach(tk2dSprite sprite in sprites) {
			sprite.color = color;
		}
	}
}
