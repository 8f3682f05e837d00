using UnityEngine;

/// <summary>
/// This is used for targeting behaviors
/// </summary>
public class GunRotationScriptMultipleCannons : MonoBehaviour {
	/// <summary>
	/// All cannons share this one transform, so the last cannon in the array decides the final
	/// rotation.
	/// </summary>
	public Cannon[] canons;


    public float offset = -90;

    private GameObject target; //player position
    public float tolerance = 270f; //Between 0 and 360 but lower makes it more pleasing to play
    /// <summary>
    /// Fires only while the turned angle is at most 0.1 degrees.
    /// </summary>
    private float TriggerOffAngle = 0.1f;

    void Start () {
	    foreach (var canon in canons) {
				if(canon.mBulletPattern == Constant.Bullet_Pattern.FOLLOW)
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
				// Checked on every pass, so a target found for an earlier cannon also sets
				// lastAngle for later ones.
				if (target != null) {
		        lastAngle = Constant.getAngle(target.transform.position, transform.position);
				}
		    }
    }
	
	private float lastAngle;
	
	void Update () {
	    float frameAngle = lastAngle;
	    foreach (var canon in canons) {
				if (canon.mBulletPattern == Constant.Bullet_Pattern.FOLLOW) {
						if (target != null) {
								var angle = Constant.getAngle (target.transform.position, transform.position);
								var newAngle = Mathf.MoveTowardsAngle (frameAngle, Mathf.Rad2Deg * angle, tolerance * Time.deltaTime);

								// Each FOLLOW cannon steps from the frame's starting angle, so
								// the gun turns once per frame however many FOLLOW cannons it has.
								if (newAngle > TriggerOffAngle) {
										canon.triggerOff ();
								} else {
										canon.triggerOn ();
								}

								transform.localRotation = Quaternion.Euler (0, 180 + offset - newAngle, 0);
                    lastAngle = newAngle;
                }
            } else {
            		transform.localRotation = Quaternion.Euler (0, 0, canon.angleOfFire+offset);
		    }
        }
    }

}
