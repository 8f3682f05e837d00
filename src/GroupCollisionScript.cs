using UnityEngine;

public class GroupCollisionScript : MonoBehaviour {

	public Constant.Boss3Parts PartId;
	public HitAnimationHandler hitAnimationPrefab;

	/// <summary>
	/// Subscribers get the part that was hit and the bullet's DAMAGE; raised only for player
	/// bullets while this object has a Rigidbody.
	/// </summary>
	public static event System.Action<Constant.Boss3Parts, float> onBulletHit;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		//In order for Unity to send collision events, at least one of the objects needs a Rigidbody so default the
		//closest object which is the parent if there is one
		if(gameObject.rigidbody != null)
		{
			gameObject.rigidbody.WakeUp();
		}
	}
	
	public void OnTriggerEnter(Collider colObject)
	{
		// Hits are only handled while this object carries its own Rigidbody.
		if(gameObject.rigidbody != null)
		{
			PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();

			if(bullet != null && bullet.isPlayerBullet)
			{
				if(hitAnimationPrefab != null)
				{
                    Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
                    GameObject hitAnimationInstance = ObjectPool.Spawn(hitAnimationPrefab, colObject.transform.position).gameObject;
					hitAnimationInstance.transform.Translate(0, 0, -.5f);
				}

			    // Lasers stay alive and keep hitting; other bullets go back to the pool after one
			    // hit.
			    if (!bullet.isLaser) {
			        colObject.gameObject.GetComponent<PlayerBullet>().Recycle();
			    }

				if(onBulletHit != null)
				{
					onBulletHit(PartId, bullet.DAMAGE);
				}
			}
		}
	}
	
	//Called multiple times as you collide and as long as you're still colliding
	public void OnTriggerStay(Collider colObject)
	{
		// Fires every physics step while touching, so the player takes 1 damage per step of
		// contact.
		if(colObject.gameObject.tag.Equals(Constant.TAG_PLAYER))
		{
			print("colliding with GROUP PART");
			PlayerCollisionScript playerColScript = colObject.gameObject.GetComponent<PlayerCollisionScript>();
			playerColScript.damagePlayer(1);
		}
	}
}
