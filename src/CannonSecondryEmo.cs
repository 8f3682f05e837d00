/*
 * Fires a secondary weapon from two cannon mounts in a repeating timed loop. triggerOn schedules
 * the first Fire one second later. Each Fire spawns two pooled SecondryEmo bullets, parents one
 * under each cannon and fires them, then schedules itself again 0.1 seconds later while
 * isTriggerOn is true. triggerOff only clears the flag, so the loop ends after the next pending
 * Fire has run. The overload that takes arguments sets Emo from the bullet factory, and the other
 * spawn helpers reuse that same Emo at the parent's local position.
 */
using UnityEngine;
using AssemblyCSharp;

public class CannonSecondryEmo : MonoBehaviour {
	private BulletFactory 			mFactory;
	public SecondryEmo Emo;
	public Constant.Bullet_Pattern mBulletPattern 	= Constant.Bullet_Pattern.FOLLOW;
	public GameObject				leftCannon;
	public GameObject				RightCannon;


	void Start () {
		mFactory	=GameObject.FindGameObjectWithTag(Constant.TAGS.BULLET_FACTORY).GetComponent<BulletFactory>();
	}

	public bool isTriggerOn=false;
	/// <summary>
	/// Fetches the factory again here so the bullet prototype resolves even if this runs before
	/// Start. The pattern is read from the bullet's own MetaInfo; the pBulletPattern argument is
	/// not used.
	/// </summary>
	public void triggerOn(Constant.Bullet_Pattern pBulletPattern, int pPlayerBulletId){
		mFactory	=GameObject.FindGameObjectWithTag(Constant.TAGS.BULLET_FACTORY).GetComponent<BulletFactory>();
		Emo 		= mFactory.getSecondryEmo(pPlayerBulletId);

		mBulletPattern 	= Emo.MetaInfo.pattern;

		isTriggerOn	= true;
		Invoke("Fire",1.0f);
	}

	/// <summary>
	/// Reuses the Emo that the other overload set.
	/// </summary>
	public void triggerOn(){
		isTriggerOn		= true;
		// Each call starts its own Invoke chain, so calling triggerOn while already firing runs
		// two chains side by side until triggerOff.
		Invoke("Fire",1.0f);
	}

	public void triggerOff(){
		isTriggerOn = false;
	}

	private void Fire(){
		SecondryEmo bullet	= (ObjectPool.Spawn<SecondryEmo>(Emo, this.gameObject.transform.parent.localPosition));
		bullet.transform.parent	=	leftCannon.transform;
		bullet.fire();
		bullet	= (ObjectPool.Spawn<SecondryEmo>(Emo, this.gameObject.transform.parent.localPosition));
		bullet.transform.parent	=	RightCannon.transform;
		bullet.fire();
		// The flag is checked only after spawning, so a Fire already pending when triggerOff runs
		// still fires one more pair.
		if(isTriggerOn){
			Invoke("Fire",0.1f);
		}
	}
	
	
	private void straightFire(){
		SecondryEmo bullet	= (ObjectPool.Spawn<SecondryEmo>(Emo, this.gameObject.transform.parent.localPosition));
		bullet.setAngleAndShoot(10, 90);

	}
	
	private void circularFire(){
		// Twenty bullets 360/20 = 18 degrees apart, at angles 0, 18, 36 and so on up to 342.
		float numberOfBullets	= 20;
		float incRateX			= 360/numberOfBullets;
		for(int i = 0; i < numberOfBullets; i++)  
		{
			SecondryEmo bullet	=	ObjectPool.Spawn<SecondryEmo>(Emo, this.gameObject.transform.parent.localPosition);
			bullet.setAngleAndShoot(20, i * incRateX);
		}
	}

	private void followFire(){
		// Uses whichever object tagged "enemy" the search returns first; at least one must exist.
		GameObject target	=	GameObject.FindGameObjectWithTag("enemy").gameObject;
		SecondryEmo bullet	= (ObjectPool.Spawn<SecondryEmo>(Emo, this.gameObject.transform.parent.localPosition));
		bullet.startFollowShot(target);
	}

	private void straightDoubleFire(){
		// The pair spawns at x-10 and x+5, 15 units apart and not centred on the parent.
		Vector3 position	=	this.gameObject.transform.parent.localPosition;
		SecondryEmo bullet	=	(ObjectPool.Spawn<SecondryEmo>(Emo, 
			new Vector3(position.x-10,position.y,position.z)));
		bullet.setAngleAndShoot(10, 90);
		
		bullet	=	(ObjectPool.Spawn<SecondryEmo>(Emo, 
			new Vector3(position.x+5,position.y,position.z)));
		bullet.setAngleAndShoot(10, 90);
	}
}
