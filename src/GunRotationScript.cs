/*
 * Aims a gun at a tagged target at a limited turn rate when its Cannon uses FOLLOW or
 * AIM_AND_SHOOT, and otherwise holds it at the cannon's fixed angle of fire. Start picks the
 * target (tag "enemy" for player-fired cannons, "Player" otherwise) and seeds lastAngle. Update
 * eases lastAngle toward the target and sets the cannon's trigger from the result.
 */
using UnityEngine;

public class GunRotationScript : MonoBehaviour {

	public Cannon canon;

	public float offset = -90;
	
	private GameObject target; //player position
	public float tolerance = 270f; //Between 0 and 360 but lower makes it more pleasing to play
	
	void Start () {
		if(canon == null)
		{
			canon = GetComponent<Cannon>();
		}

		if(canon.mBulletPattern == Constant.Bullet_Pattern.FOLLOW || canon.mBulletPattern == Constant.Bullet_Pattern.AIM_AND_SHOOT)
		{
			if(canon.isFiredByPlayer)
			{
				target = GameObject.FindGameObjectWithTag("enemy").gameObject;
			}
			else
			{
				target = GameObject.FindGameObjectWithTag("Player").gameObject; //We can simply use the player's gameobject instead of GPS coordinates
			}
		}

		if(target != null)
		{
			lastAngle = Constant.getAngle(target.transform.position, transform.position);
		}
	}
	
	private float lastAngle;
	
	void Update () {

		if(canon.mBulletPattern == Constant.Bullet_Pattern.FOLLOW || canon.mBulletPattern == Constant.Bullet_Pattern.AIM_AND_SHOOT)
		{
			if(target != null) {
				var angle = Constant.getAngle(target.transform.position, transform.position);
				// Turns at most tolerance degrees per second, the short way round; 270 at 60 fps
				// is 4.5 degrees a frame.
				var newAngle = Mathf.MoveTowardsAngle(lastAngle, Mathf.Rad2Deg*angle, tolerance * Time.deltaTime);

				// The trigger stays on only while the eased angle is at most 3 degrees.
				if(newAngle > 3)
				{
					canon.isTriggerOn = false;
				}
				else
				{
					canon.isTriggerOn = true;
				}

				transform.localRotation=Quaternion.Euler(0,180+offset-newAngle, 0);
				lastAngle = newAngle;
			}
		}
		else
		{
			transform.localRotation = Quaternion.Euler(0, 0, canon.angleOfFire + offset);
		}
	}
}
