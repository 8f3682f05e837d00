/*
 * Fades the object's sprite in or out on request at fadeSpeed alpha per second. FadeIn and FadeOut
 * snap alpha to their starting value and set the direction, and Update stops once the end is
 * reached. isOutOfBound separately tests the position against a 480 by 750 area.
 */
using UnityEngine;

public class FadeInOutController : MonoBehaviour 
{
	private tk2dSprite enemy;
	private Color clr;
	private float offset = 1;
	private bool wasOutOfBounds;
	public float fadeSpeed = 1;
	public bool isFading;
	public bool startTransparent;



	void Start () 
	{
		enemy = gameObject.GetComponent<tk2dSprite>();
		clr = enemy.color;
		if(startTransparent)
		{
			clr.a = 0;
			enemy.color = clr;
		}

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
		
		// The bounds are inclusive, so a position exactly on 0, 480 or 750 counts as inside.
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
			// Alpha is not clamped, so it can pass 1 or 0 by one frame's step, about 0.017 at
			// fadeSpeed 1 and 60 fps.
			clr.a += Time.deltaTime * offset * fadeSpeed;
			enemy.color = clr;
			
			if (offset == 1 && clr.a >= 1) 
			{isFading = false;}
			else if (offset == -1 && clr.a <= 0) 
			{
				isFading = false;	
			}
		}
	}


}
