/*
 * Handles top bar buttons. It slides the bar in or out with one animation clip played forward or
 * backward, grants a one-time cash reward for the social page button, starts the ad-removal
 * purchase and toggles sound.
 */
using UnityEngine;

public class TopBar : MonoBehaviour {

	bool isMute =false;
	public tk2dSprite slideInButton;
	private bool isTopBarVisible = true;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnSlideInButtonPressed()
	{
		if(!isTopBarVisible)
		{
			gameObject.animation["TopBarSlideIn"].time=0;
			gameObject.animation["TopBarSlideIn"].speed=1;
			gameObject.animation.Play();
			isTopBarVisible=true;
			slideInButton.spriteId=slideInButton.GetSpriteIdByName("multi-buttons-bg_arrow_right");
		}
		else
		{
			// Playing backward from 0.8 s reverses the slide-in, so one clip serves both
			// directions.
			gameObject.animation["TopBarSlideIn"].time=0.8f;
			gameObject.animation["TopBarSlideIn"].speed=-1;
			gameObject.animation.Play();
			isTopBarVisible=false;
			slideInButton.spriteId=slideInButton.GetSpriteIdByName("multi-buttons-bg_arrow_left");
		}
	}

	public void OnHelpButtonPressed()
	{

	}
	public void OnFaceBookButtonPressed()
	{
		// The reward is paid only while the liked flag is unset, and the flag is saved right
		// after, so it is paid once.
		if(!PreferenceManager.GetHasLikedFB())
		{
			PreferenceManager.addCash(Constant.FB_LIKE_CASH_REWARD);		
			PreferenceManager.SetHasLikedFB();
		}

		Application.OpenURL("https://www.facebook.com/studiopage");
	}
	public void OnCloseButtonPressed()
	{		
		// The close button starts the ad-removal purchase.
		InAppHandler.Purchase_AdRemoval();
	}	

	public void OnMuteButtonPressed()
	{
		Constant.handleSound();
	}
	

}
