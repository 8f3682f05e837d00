/*
 * Moves a ground enemy along waypoints taken from the children of WayPointObject. Each frame it
 * turns to face the current target, steps forward by Speed per second, and moves on to the next
 * target once it is within 10 units. Movement stops at the last waypoint or when IsAlive is
 * cleared.
 */
using UnityEngine;
using System.Collections;

public class GroundEnemyMoveWayPoints : MonoBehaviour {

	public Transform WayPointObject;
	private Transform[] WayPointTransforms;
	private Transform[] WayPoints;
	public float Speed;

	private Vector3 Previous;
	private Vector3 Current;

	public bool IsAlive { get; set; } 

	void Start()
	{
		IsAlive = true;
		WayPointTransforms = WayPointObject.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren returns WayPointObject's own transform first, so index 0 is
		// skipped; e.g. a parent with 4 children gives 4 waypoints.
		WayPoints = new Transform[WayPointTransforms.Length - 1];
		for(int index=1;index<WayPointTransforms.Length;index++)
		{
			WayPoints[index-1] = WayPointTransforms[index];
		}

		Previous = this.transform.position;
		Current = this.transform.position;
		MoveOnPath();
	}

	void OnMoveUpdateFrame(float f)
	{
	}

	void MoveOnPath()
	{
		StartCoroutine(FollowPath());
	}

	private IEnumerator FollowPath()
	{
		// Starts at index 1, so the enemy heads straight for the second waypoint. At least two
		// waypoints are needed, because the first look rotation reads element 1 before the loop
		// test.
		int nextWayPoint = 1;
		float thresholdForCheckpoint = 10;
		Quaternion lookRotation = Quaternion.LookRotation (WayPoints [nextWayPoint].position - this.transform.position, this.transform.up);
		while(nextWayPoint < WayPoints.Length && IsAlive)
		{
			lookRotation = Quaternion.LookRotation (WayPoints [nextWayPoint].position - this.transform.position, this.transform.up);
			this.transform.rotation = lookRotation;
			this.transform.Translate (Vector3.forward * Speed*Time.deltaTime, Space.Self);
			if(Vector3.Distance(this.transform.position, WayPoints[nextWayPoint].position) < thresholdForCheckpoint)
			{
				nextWayPoint ++;
			}
			yield return new WaitForEndOfFrame();
		}
	}
	// Update is called once per frame
	void Update () {
	

	}
}
