/*
 * Moves a spawned piece from parentPosition to the spot where it was placed, using iTween over one
 * second. Its fade starts at 0.6 seconds, its Cannon is enabled two seconds after that, and the
 * piece is destroyed 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Ep9DeathSpawnedItemContoller : MonoBehaviour {
	Vector3 ownPostion;
	public Vector3 parentPosition;

	// Use this for initialization
	void Start () {
		// parentPosition must be set before Start runs, because the placed position is saved and
		// then replaced by it here.
		ownPostion = transform.position;
		transform.position = parentPosition;
		iTween.MoveTo(gameObject, iTween.Hash("position",ownPostion,"time",1f,"easeType", iTween.EaseType.easeInOutSine));
		StartCoroutine(coroutine());
	}
	
	private IEnumerator coroutine()
	{
		yield return new WaitForSeconds(0.6f);
		gameObject.AddComponent<FadeInAndOutAnimation>().intensity = 4;
		yield return new WaitForSeconds(2);
		GetComponent<Cannon>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}
}
