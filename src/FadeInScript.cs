/*
 * Works like FadeInOutController but fades in as soon as it starts and ties the collider to
 * visibility. FadeIn enables the collider, and a completed fade-out disables it. With the default
 * fadeSpeed of 0.001, a full fade-in takes 1000 seconds.
 */
using UnityEngine;

public class FadeInScript : MonoBehaviour 
{
	private tk2dSprite enemy;
	private Color clr;
	private float offset = 1;
	public float fadeSpeed = 0.001f;
	private bool wasOutOfBounds;
	public bool isFading;



	void Start () 
	{
		enemy = gameObject.GetComponent<tk2dSprite>();
		clr = enemy.color;
		clr.a = 0;
		enemy.color = clr;
		// FadeIn runs straight after this line and turns the collider back on, so it ends up
		// enabled.
		collider.enabled=false;
		FadeIn();
	}	

//*********************************************
//
//			PUBLIC INTERFACE
//
//*********************************************

	public void FadeIn()
	{
		clr = enemy.color;
		clr.a = 0;
		enemy.color = clr;
		offset = 1;
		isFading = true;

		collider.enabled=true;
	}

	public void FadeOut()
	{
		clr = enemy.color;
		clr.a = 1;
		enemy.color = clr;
		offset = -1;
		isFading = true;
	}

	public bool isOutOfBound()
	{
		Vector3 enemyPosition = gameObject.transform.position;
		
		if(
			enemyPosition.x < 0 ||
			enemyPosition.x > 480 ||
			enemyPosition.y > 750 ||
			enemyPosition.y < 0 
		)
		{return true;}
		return false;
	}
	

//***************************************************
//
//				PRIVATE FUNCTIONS
//
//***************************************************

	void Update () 
	{
		if(isFading)
		{
			// Alpha is unclamped here too, so it can overshoot 1 or 0 by one frame's step.
			clr.a += Time.deltaTime * offset * fadeSpeed;
			enemy.color = clr;
			
			if (offset == 1 && clr.a >= 1) 
			{isFading = false;}
			else if (offset == -1 && clr.a <= 0) 
			{
				// The collider turns off only when the fade-out finishes, so the object stays
				// hittable while it fades.
				isFading = false;
				collider.enabled=false;
			}
		}
	}


}
