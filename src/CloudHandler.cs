/*
 * Scrolls this object and its child clouds along y at speed, and once y falls below Y_EXIT returns
 * it to the position recorded in Start. It then re-rolls each child's visibility, rotation and
 * sideways offset and pauses for iterationDelay (startDelay the first time). The isMoving flag,
 * cleared and later set again by the stopWaitMove coroutine, gates movement in Update.
 */
using UnityEngine;
using System.Collections;

public class CloudHandler : MonoBehaviour {

	private const float Y_EXIT =  -1700;
	public float speed = -100;
	public float cloudVisibiltyChance = 100;
	public int postionOffsetMagnitude;
	public int rotationMagnitude = 360;
	public float startDelay;
	public float iterationDelay;
	
	private bool isMoving;
	
	private Vector3 startingPostion;
	
	// Use this for initialization
	void Start () 
	{
		startingPostion = transform.position;
		resetClouds ();
		StartCoroutine (stopWaitMove (startDelay));
	}
	
	private IEnumerator stopWaitMove(float sec)
	{
		isMoving = false;
		yield return new WaitForSeconds (sec);
		isMoving = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isMoving) 
		{
			transform.Translate(0, speed * Time.deltaTime, 0);
		}
		
	    if (transform.position.y < Y_EXIT) 
		{
			resetClouds ();
			StartCoroutine (stopWaitMove (iterationDelay));	
		}
	}
	
	private void resetClouds()
	{
		transform.position = startingPostion;
		for(int i = 0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i); 
			
			// Random.Range with ints returns 0 to 99, so 100 shows every child and 30 shows about
			// 30 percent.
			if(Random.Range(0, 100) < cloudVisibiltyChance)
			{
				child.gameObject.SetActive(true);
				child.localRotation = Quaternion.Euler(0, 0, Random.Range (-rotationMagnitude, rotationMagnitude));
				child.Translate(Random.Range(-postionOffsetMagnitude, postionOffsetMagnitude), 0, 0);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
	}
}
