/*
 * Does the same rate-limited aiming for a CannonForPrefabBullet on the same object, but rotates
 * about z instead of y and never touches the trigger; non-FOLLOW patterns hold the cannon's fixed
 * angle of fire. Start picks the target by tag, seeds lastAngle and starts setup. Setup raises
 * tolerance for three physics steps so the gun swings onto the target almost at once, then the
 * configured rate takes over.
 */
using UnityEngine;
using System.Collections;

public class GunRotationScriptPrefabCannon : MonoBehaviour {

	public CannonForPrefabBullet canon;
	
	
	public float offset = -90;
	
	private GameObject target; //player position
	public float tolerance = 360f;
	
	void Start () {
		canon = GetComponent<CannonForPrefabBullet> ();
		
		if (canon.mBulletPattern == Constant.Bullet_Pattern.FOLLOW) 
		{		
			if (canon.isFiredByPlayer) 
			{
				target = GameObject.FindGameObjectWithTag ("enemy").gameObject;
			}
			else
			{
				target = GameObject.FindGameObjectWithTag ("Player").gameObject; //We can simply use the player's gameobject instead of GPS coordinates
			}
		}
		
		if (target != null)
		{
			lastAngle = Constant.getAngle (target.transform.position, transform.position);
		}
		StartCoroutine (setup ());
		
		
	}
	
	private IEnumerator setup() {
		var orig = tolerance;
		// 5000 at 60 fps allows about 83 degrees a frame, against 6 at the default 360.
		tolerance = 5000f;
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		tolerance = orig;
	}
	
	private float lastAngle;
	
	void Update () {
		
		if(canon.mBulletPattern == Constant.Bullet_Pattern.FOLLOW)
		{	
			if(target != null) {
				var angle = Constant.getAngle (target.transform.position, transform.position);
				var newAngle = Mathf.MoveTowardsAngle (lastAngle, Mathf.Rad2Deg * angle, tolerance * Time.deltaTime);

                transform.localRotation = Quaternion.Euler (0, 0, newAngle + offset);
		        lastAngle = newAngle;
			}
		}
		else
		{
				transform.localRotation = Quaternion.Euler (0, 0, canon.angleOfFire+offset);
		}
	}
}
