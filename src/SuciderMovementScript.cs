/*
 * Moves an enemy that turns toward the player. It first aims straight at the player, then each
 * frame moves forward along its local x axis and turns by a limited angle toward the player.
 */
using UnityEngine;
using System.Collections;

public class SuciderMovementScript : Entity {

	private float X_SPEED = 15f;
	private float Y_SPEED =10f;
	private GameObject TargetPlane;
	public float speed = 10f;
	public float tolerance = 360f;
	private float lastAngle;
	bool initailOutOfBounds = true;

	private float SPEED_MULTIPLIER = 80;

	void  Start(){	

		TargetPlane = GameObject.FindGameObjectWithTag ("Player").gameObject;
		startFollowShot (speed);
		
	}
	
	void  Update(){	


	}

	public void  startFollowShot(float speed){
		X_SPEED = speed;
		Y_SPEED = speed;
		
		calculateProjectile ();
		StartCoroutine(followShot ());
	}

	IEnumerator followShot(){

		while (true) {	

			// The enemy is recycled on leaving the bounds only after it has been inside them once,
			// so spawning off-screen does not recycle it straight away.
			if(isOutOfBound ())
			{
				if(!initailOutOfBounds)
				{
					this.Recycle();
				}
			}
			else
			{
				initailOutOfBounds = false;
			}



			yield return new WaitForEndOfFrame();

			if(gameObject.GetComponent<EnemyScript>().incSpeed == true)
			{
				// While the enemy's `incSpeed` is set, speed grows by 1% per loop, compounding
				// each frame.
				X_SPEED *= 1.01f;
				Y_SPEED *= 1.01f;
				
			}
			// At speed 10 and a 0.02 s frame, this moves 10 × 0.02 × 80 = 16 units.
			gameObject.transform.Translate(new Vector3 (X_SPEED * Time.deltaTime * SPEED_MULTIPLIER,0,0));

			// MoveTowardsAngle limits each frame's turn, so the enemy homes in gradually rather
			// than snapping.
			float angle = Constant.getAngle(TargetPlane.transform.position,transform.position);
			
			// With tolerance 360 and a 0.02 s frame, the turn is capped at 7.2 degrees.
			float adjustangle = Mathf.MoveTowardsAngle (lastAngle, (Mathf.Rad2Deg * angle), tolerance*Time.deltaTime);
			
			transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, adjustangle));
			
			lastAngle = adjustangle;
			yield return Constant._sync(this);
		}



	}

	void calculateProjectile(){
		// Faces the target directly at start and seeds `lastAngle`, so the gradual turning begins
		// from that heading.
		float angle = Constant.getAngle(TargetPlane.transform.position,transform.position);
		float corectAngle = Mathf.Rad2Deg*angle;
		transform.localRotation = Quaternion.Euler (new Vector3(0,0,corectAngle));
		lastAngle = corectAngle;
	}




}
