/*
 * Enables the cannon four seconds after this object starts.
 */
using UnityEngine;
using System.Collections;

public class StartingAnimationHandler : MonoBehaviour {

	public PlayerControlScript player;
    public Cannon cannon;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (startAfterDelay ());
	}

	IEnumerator startAfterDelay()
	{
		yield return new WaitForSeconds (4f);
        cannon.enabled = true;
	}

}
