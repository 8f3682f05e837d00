/*
 * Gives this object a RandomMovement along the path named after movePattern. When its animation
 * ends, the method releases its child pieces into the scene at its current position.
 */
using UnityEngine;

public class Ep9DeathSpawnerContoller : MonoBehaviour {
	public Transform[] objsToActivate;
	public Constant.EnemyMovePattern movePattern;

	// Use this for initialization
	void Start () {
		RandomMovement rm = gameObject.AddComponent<RandomMovement>();
		GameObject sourceContainer = GameObject.Find("SourceContainer");
		// Requires an object named SourceContainer that has a child named exactly like the enum
		// value.
		rm.source = sourceContainer.transform.FindChild(movePattern.ToString()).gameObject;
		rm.delay = 0;
		rm.time = 2;
		rm.startFromFirstPoint = true;
	}

	public void AnimationEnded ()
	{
		foreach(Transform tr in objsToActivate)
		{
			// Unparenting detaches each piece from this object. parentPosition is set before the
			// piece is enabled so that its Start reads the value.
			tr.parent	=	null;
			tr.GetComponent<Ep9DeathSpawnedItemContoller>().parentPosition = transform.position;
			tr.gameObject.SetActive(true);
			tr.GetComponent<Ep9DeathSpawnedItemContoller>().enabled = true;
		}
	}
	
}
