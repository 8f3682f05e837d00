using UnityEngine;

public class FadeInAndOutAnimation : MonoBehaviour {
	private tk2dSprite target;
	private Color color;
	public float intensity = 1;
	/// <summary>
	/// Starts by fading out, then bounces alpha between 0 and 1 at intensity per second, without
	/// end.
	/// </summary>
	private float offset = -1;
	
	// Use this for initialization
	void Start () {
		target = GetComponent<tk2dSprite>();
		color = target.color;
	}
	
	// Update is called once per frame
	void Update () {
		color.a += offset*intensity*Time.deltaTime;
		if(color.a > 1) {
			color.a = 1;
			offset = -1;
		} else if(color.a < 0) {
			color.a = 0;
			offset = 1;
		}
		target.color = color;
	}
}
