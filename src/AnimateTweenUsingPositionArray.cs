/*
 * Moves this object to one of several preset local positions with an iTween move after a delay,
 * and can deactivate it once the move's duration has passed. Calls with an index of the array
 * length or more are ignored.
 */
using UnityEngine;
using System.Collections;

public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public Vector3[] positionTarget;

	public float time = 0.7f;

	public iTween.EaseType easetype = iTween.EaseType.linear;

	public void MoveToPostion(int i,bool shouldDisableAfterFinish,float delay)
	{
		if (i < positionTarget.Length) 
		{
			StartCoroutine(startAfterDelay(i,shouldDisableAfterFinish,delay));
		}
	}


	IEnumerator startAfterDelay(int i, bool shouldDisable,float delay)
	{
		yield return new WaitForSeconds (delay);
		// Stopping any running tweens first makes a new request replace an unfinished move instead
		// of competing with it.
		iTween.Stop(gameObject);
		iTween.MoveTo (gameObject, iTween.Hash("position",positionTarget[i],"time",time,"islocal",true,"easetype",easetype));
		// Waiting the same `time` the tween uses means deactivation happens only after the move
		// should have finished.
		yield return new WaitForSeconds (time);
		if (shouldDisable) 
			gameObject.SetActive(false);
	}
}
