/*
 * Sets the current episode from this button's name, which must be an integer, then loads the menu
 * scene.
 */
using UnityEngine;
using System;

public class EpisodeButtonScript : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void onPlayPressed()
	{
		Constant.CURRENT_EP	=	System.Convert.ToInt32(this.gameObject.name);
		Application.LoadLevel("SceneMenu");	
	}
}
