/*
 * Swings the y scale between -1 and 1 at intensity units per second, so the object flips
 * vertically.
 */
using UnityEngine;

public class ScaleUpDownAnimation : MonoBehaviour
{

	float scale = 0f;
	float offset = -1f;
	public  float intensity = 1f;
	
	void Start ()
	{
		scale = transform.localScale.y;
	}
	void Update ()
	{
		scale += offset * intensity * Time.deltaTime;
		if(scale > 1f)
		{
			scale = 1f;
			offset = -1f;
		}
		else if(scale < -1f)
		{
			scale = -1f;
			offset =  1f;
		}

		// Values strictly between -0.2 and 0.2 jump across zero, so the object never looks nearly
		// flat: 0.1 becomes -0.2.
		if(scale < 0.2f && scale > 0f){
			scale = -.2f;
		} else if(scale > -0.2f && scale < 0){
			scale = .2f;
		}
		transform.localScale = new Vector3(transform.localScale.x, scale, transform.localScale.z);
	}
}
