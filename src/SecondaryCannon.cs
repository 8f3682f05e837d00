using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Secondary gun; fires on a self-rescheduling Invoke loop while isTriggerOn is true.
/// </summary>
public class SecondaryCannon : MonoBehaviour
{
 
	//----------prefabs-------
	public 	PlayerBullet 		bulletPrefab;
	public  PlayerBullet 		Rocket1Prefab;
	public  PlayerBullet 		Rocket2Prefab;
	public  PlayerBullet 		LaserPrefab;
	public  ClusterBullet		clusterPrefab;
	public  bool 			isTriggerOn = false;
	public  Constant.BulletSprite BulletSprite;
	private PlayerBullet 		clusterInstance;
	public	bool    	  		isFiredByPlayer = true;
			bool           		isFiringLaser = false;
	
	//--------------------------stats for gun firing patterns--

	public Constant.Player_Secondary_Weapon_Type mWeaponType = 	Constant.Player_Secondary_Weapon_Type.RocketI;
	public PlayerBullet laserInstace = null;
	public bool isPlayerBullet = false;
	public float rateOfFire = 0.25f;
	public float angleOfFire = 90;
	public int numberOfBullets = 2;
	public float bulletSpeed = 10;
	public float spiralOrWaveRotationSpeed = 10;
	public Vector3 PositionOffSet = new Vector3(0f,0f,0f);
	public int waveMagnitude = 10;
	public float startDelay = 1.0f;
	public float followShotTolerance = 2f; // parm for tolerance angle 
	public float clusterExplosionTime = 1.0f;
	public int clusterItemCount = 6;
	public float clusterItemSpeed = 5.0f;
	public tk2dSpriteAnimation animLibrary;
	private GameObject LaserObject ;


	//----------upradge variables-----
	private int bulletCountUpgradeMultiplier = 1;
	private int bulletCountUpgradeMax = 3;
	public  float BulletScale = 1.0f;
	private bool isBonusActive = false;
	public float bonusTimeSpan = 5;
	private Vector3 origonalPosition;
	public Color bulletColor;

	private float waveOffset = 1.0f;

	//----below is for helper methods-----
	private void Start()
	{
		// Lasers only mount on the left cannon, so a right-side cannon with a laser stays idle.
		if(Constant.secondaryWeaponType != Constant.Player_Secondary_Weapon_Type.None)
		{
		
			if(Constant.secondaryWeaponType == Constant.Player_Secondary_Weapon_Type.LaserBurst || 
				Constant.secondaryWeaponType == Constant.Player_Secondary_Weapon_Type.Lazer)
			{
				if(isOnRightSide == false)
				{
					// Laser types are moved to a fixed local position before enabling.
					transform.localPosition 	=  new Vector3(15.0f,0.0f,5.0f);
					enableSecondaryWeapon(Constant.secondaryWeaponType);
				}

			}else{

				enableSecondaryWeapon(Constant.secondaryWeaponType);

			}
		}
	}

	/// <summary>
	/// Captured in Awake, before Start can move laser cannons, so upgrades can restore the original
	/// spot.
	/// </summary>
	private void Awake()
	{
		origonalPosition = transform.localPosition;
	}

	public void enableSecondaryWeapon(Constant.Player_Secondary_Weapon_Type secondaryWeapon)
	{
		if(secondaryWeapon == Constant.Player_Secondary_Weapon_Type.LaserBurst || 
		    secondaryWeapon == Constant.Player_Secondary_Weapon_Type.Lazer)
		{
				if(isOnRightSide)
				{
					return;
				}
		}
		// Guard avoids starting a second overlapping Fire loop.
		if(isTriggerOn == false)
		{
			triggerOn();
		}


		// An all-black bulletColor is treated as unset and replaced by the prefab sprite color.
		if(bulletColor.b == 0 && bulletColor.r == 0 && bulletColor.g ==0)
		{
			bulletColor = bulletPrefab.GetComponent<tk2dSprite>().color;
		}

		mWeaponType = secondaryWeapon;
		
	
		
		//pre-instantiate some stuff
		ObjectPool.CreatePool<PlayerBullet>(bulletPrefab);

		// Per-weapon speed, homing tolerance and seconds between shots; types not listed keep the
		// previous values.
		switch(mWeaponType)
		{
		case Constant.Player_Secondary_Weapon_Type.RocketI:
			bulletSpeed = 6f;
			followShotTolerance = 0;
			rateOfFire = 0.5f;
			break;
		case Constant.Player_Secondary_Weapon_Type.RocketII:
			bulletSpeed = 12f;
			followShotTolerance = 180;
			rateOfFire = 0.5f;
			break;
		case Constant.Player_Secondary_Weapon_Type.TrackerGun:
			bulletSpeed = 7f;
			followShotTolerance = 0;
			rateOfFire = 0.25f;
			break;
		case Constant.Player_Secondary_Weapon_Type.Lazer:
			bulletSpeed = 6f;
			followShotTolerance = 0;
			rateOfFire = 0.1f;
			break;
		case Constant.Player_Secondary_Weapon_Type.LazerTracker:
			bulletSpeed = 30f;
			followShotTolerance = 0;
			rateOfFire = 0.25f;
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserPallets:
			bulletSpeed = 30f;
			followShotTolerance = 0;
			rateOfFire = 0.2f;
			break;
		case Constant.Player_Secondary_Weapon_Type.TwinLaser:
			bulletSpeed = 6f;
			followShotTolerance = 0;
			rateOfFire = 0.1f;
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserWall:
			bulletSpeed = 6f;
			followShotTolerance = 0;
			rateOfFire = 0.1f;
			break;
		case Constant.Player_Secondary_Weapon_Type.FlameThrower:
			bulletSpeed = 7f;
			followShotTolerance = 0;
			rateOfFire = 0.1f;
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserBurst:
			bulletSpeed = 8f;
			followShotTolerance = 0;
			rateOfFire = 0.1f;
            break;
		case Constant.Player_Secondary_Weapon_Type.DiamondShot:
			bulletSpeed = 6f;
			followShotTolerance = 30.0f;
			rateOfFire = 0.25f;
                  break;
		case Constant.Player_Secondary_Weapon_Type.GreenWave:
			bulletSpeed = 9f;
			followShotTolerance = 0.0f;
			rateOfFire = 0.15f;
                  break;
		}
		//speed 6==good for green,  10 == perect for tracker, 
	
	}//end enable gun
	
	// Update is called once per frame
	void Update ()
	{
		if(mWeaponType == Constant.Player_Secondary_Weapon_Type.FlameThrower)
		{
		}//end if flame throver
	}//end update
	
	
	/// <summary>
	/// Temporary pickup weapon; after bonusTimeSpan seconds the stored weapon type is restored.
	/// </summary>
	public void applySecondaryWEaponUpgrades(Constant.Player_Secondary_Weapon_Type secondaryWeapon)
	{
		transform.localPosition 	= origonalPosition;

		// Any laser left from the previous weapon goes back to the pool so it does not linger.
		if(laserInstace != null)
		{
			laserInstace.Recycle();
			laserInstace = null;
		}

		if(secondaryWeapon != Constant.Player_Secondary_Weapon_Type.None)
		{
			//set as normal big bullet 2
			enableSecondaryWeapon(secondaryWeapon);

		    isBonusActive = true;

			//set a timer; a later pickup replaces the earlier one's
			CancelInvoke("disableSecondaryWeapon");
			Invoke("disableSecondaryWeapon",bonusTimeSpan);
		}
	
	}

	/// <summary>
	/// Restores the weapon in Constant.secondaryWeaponType, with the same left-side-only rule for
	/// lasers as Start.
	/// </summary>
	private void disableSecondaryWeapon()
	{
	
		// A bonus laser goes back to the pool with its bonus.
		if(laserInstace != null)
		{
			laserInstace.Recycle();
			laserInstace = null;
		}
		if(Constant.secondaryWeaponType != Constant.Player_Secondary_Weapon_Type.None)
		{
			
			if(Constant.secondaryWeaponType == Constant.Player_Secondary_Weapon_Type.LaserBurst || 
			   Constant.secondaryWeaponType == Constant.Player_Secondary_Weapon_Type.Lazer)
			{
				
				if(isOnRightSide == false)
				{
					transform.localPosition 	=  new Vector3(15.0f,0.0f,5.0f);
					enableSecondaryWeapon(Constant.secondaryWeaponType);
				}else{
					isTriggerOn = false;
				}
				
			}else{
				
				enableSecondaryWeapon(Constant.secondaryWeaponType);
				
			}

		}else{

			isTriggerOn = false;
			isBonusActive = false;
		}
	
	}
	
	/// <summary>
	/// The first shot waits startDelay seconds; a shot still pending is dropped, so one loop runs.
	/// </summary>
	public void triggerOn()
	{
		isTriggerOn = true;

		CancelInvoke("Fire");
		Invoke("Fire",startDelay);
	}
	
	public void triggerOff()
	{
		isTriggerOn = false;
	}
	
	/// <summary>
	/// Each shot reschedules itself after rateOfFire; clearing isTriggerOn ends the loop after the
	/// current shot.
	/// </summary>
	private void Fire()
	{

		switch(mWeaponType)
		{


		case Constant.Player_Secondary_Weapon_Type.RocketI:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE3);
			straightFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.RocketII:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE3);
			followFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.TrackerGun:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE1);
			followFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.Lazer:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRELAZER);
			// Lazer, LaserWall and LaserBurst reset rotation so bullets parented to this transform
			// fire straight.
			transform.localRotation = Quaternion.Euler(0f,0f,0f);
			straightFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.TwinLaser:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRELAZER);
			transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
			fireLaser();
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserWall:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRELAZER);
			transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			straightFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.LazerTracker:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRELAZER);
			followFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserPallets:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRELAZER);
			straightFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.FlameThrower:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE1);
			straightFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserBurst:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE1);
			transform.localRotation = Quaternion.Euler(0f,0f, 0f);
			straightFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.DiamondShot:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE3);
			followFire();
			break;
		case Constant.Player_Secondary_Weapon_Type.GreenWave:
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE3);
			straightFire();
			break;
		}//end switch
		
		if(isTriggerOn == true)
		{
			Invoke("Fire",rateOfFire);
		}
	}//end method

	/// <summary>
	/// Keeps a single laser instance and respawns it if it was cleared; each later call moves it to
	/// follow the cannon.
	/// </summary>
	private void fireLaser()
	{
		if(isFiringLaser == false)
		{
			Vector3 pos = this.gameObject.transform.position;
			laserInstace = getBullet(pos);
			laserInstace.isLaser = true;
			
			// Assumes a parent exists; a boss parent is given the laser object.
			BossScript boss = this.gameObject.transform.parent.GetComponent<BossScript>();
			if(boss != null)
			{
				boss.Laser = laserInstace.gameObject;
			}
			
			laserInstace.GetComponent<tk2dSprite>().scale = new Vector3(1.0f,1.0f,1.0f);
			laserInstace.setAngleAndShootLaser(0.0f);
			isFiringLaser = true;
			laserInstace.shouldResizeLazer = true;
			
		}else{
			
		
			if(laserInstace == null)
			{
				
				Vector3 pos = this.gameObject.transform.position;
				laserInstace = getBullet(pos);
				laserInstace.isLaser = true;
				
				BossScript boss = this.gameObject.transform.parent.GetComponent<BossScript>();
				if(boss != null)
				{
					boss.Laser = laserInstace.gameObject;
				}
				
				laserInstace.GetComponent<tk2dSprite>().scale = new Vector3(1.0f,1.0f,1.0f);
				laserInstace.setAngleAndShootLaser(0.0f);
				isFiringLaser = true;
				laserInstace.shouldResizeLazer = true;
				
			}
			
			
			
			// The laser sits 5 units left of the cannon plus PositionOffSet, using the parent's
			// local z.
			Vector3 newPos 	 = new Vector3(this.gameObject.transform.position.x - 5f + PositionOffSet.x , this.gameObject.transform.position.y + PositionOffSet.y , this.gameObject.transform.parent.localPosition.z);
			laserInstace.transform.localPosition  = newPos;
			laserInstace.transform.localEulerAngles = this.gameObject.transform.localEulerAngles;
			// The laser is shown only while the trigger is on.
			laserInstace.gameObject.SetActive(isTriggerOn);
		}
	}
	
	private void FireRocket()
	{
		Vector3 pos 	= this.gameObject.transform.position;
		
		// The two loops together spawn numberOfBullets bullets, e.g. 5 gives 2 then 3; zero or
		// negative spawns none.
		for(int i = 0 ; i < (numberOfBullets/2) ; i ++)
		{
			PlayerBullet bullet = getBullet(pos);
			SuciderMovementScript suicide = bullet.gameObject.AddComponent<SuciderMovementScript>();
			suicide.speed = 4f;
			suicide.tolerance = 45;
		}
		
		pos 	= this.gameObject.transform.position;
		
		for(int i = (numberOfBullets/2) ; i <= (numberOfBullets-1) ; i ++)
		{
			PlayerBullet bullet = getBullet(pos);
			SuciderMovementScript suicide = bullet.gameObject.AddComponent<SuciderMovementScript>();
			suicide.speed = 4f;
			suicide.tolerance = 45;
		}
	}//end method
	
	//----bullet firing patterns------
	private void straightFire()
	{
		
		Vector3 pos 	= this.gameObject.transform.position;
		
		for(int i = 0 ; i < (numberOfBullets/2) ; i ++)
		{
			PlayerBullet bullet = getBullet(pos);
			bullet.setAngleAndShoot(bulletSpeed,angleOfFire);
		}
		
		pos 	= this.gameObject.transform.position;
		
		for(int i = (numberOfBullets/2) ; i <= (numberOfBullets-1) ; i ++)
		{
			PlayerBullet bullet = getBullet(pos);
			bullet.setAngleAndShoot(bulletSpeed,angleOfFire);
		}
	}//straight fire
	
	private void spiralFire()
	{
		// Each volley advances the base angle, wrapped to [0, 360).
		angleOfFire = (angleOfFire + spiralOrWaveRotationSpeed) % 360 ;
		float bulletsCount 	= numberOfBullets;
		// Bullets are spread evenly, e.g. 4 bullets gives 90 degrees apart.
		float currentAngle 	= (360/bulletsCount);

		for(int i = 0; i < bulletsCount; i ++)
		{
			//spiral: 360 / the number of bullets and adjust based on in with the loop which number the bullet is being fired
			PlayerBullet bullet = getBullet(this.gameObject.transform.position);
			bullet.setAngleAndShoot(bulletSpeed,(i * currentAngle) + angleOfFire);
		}//end for
		
	}//end spiral
	
	private void waveFire()
	{
		
		// The sweep direction flips each time waveCurrentCount passes waveMagnitude, so the angle
		// oscillates.
		angleOfFire = (angleOfFire + (spiralOrWaveRotationSpeed * waveOffset)) % 360 ;
		
		Vector3 pos 	= this.gameObject.transform.position;
		
		for(int i = 0 ; i < (numberOfBullets/2) ; i ++)
		{
			PlayerBullet bullet = getBullet(pos);
			bullet.setAngleAndShoot(bulletSpeed,angleOfFire);
		}
		
		pos 	= this.gameObject.transform.position;
		
		for(int i = (numberOfBullets/2) ; i <= (numberOfBullets-1) ; i ++)
		{
			PlayerBullet bullet = getBullet(pos);
			bullet.setAngleAndShoot(bulletSpeed,angleOfFire);
		}

		
		waveCurrentCount += 1;
		
		//speed == 5 angle == to 2
		if(waveCurrentCount > waveMagnitude)
		{
			waveCurrentCount = 0;
			waveOffset *= -1 ;
		}

	}//end wave
	
	private void circularFire()
	{
		float bulletsCount 	= numberOfBullets;
		float currentAngle 	= (360/bulletsCount); 
		
		for(int i = 0; i < bulletsCount; i ++)
		{
			//spiral: 360 / the number of bullets and adjust based on in with the loop which number the bullet is being fired
			PlayerBullet bullet = getBullet(this.gameObject.transform.position);
			bullet.setAngleAndShoot(bulletSpeed,(i * currentAngle));
		}//end for
		
	}//end circular
	
	/// <summary>
	/// Targets the qualifying enemy nearest this cannon, falling back to boss parts; enemy-fired
	/// shots target the player.
	/// </summary>
	private void followFire()
	{
		GameObject target = null;
		
		if(isFiredByPlayer)
		{

			GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
			
			for(int i =0 ; i < enemies.Length ; i ++)
			{
				// Objects at y 800 or above are skipped as past the top.
				if(enemies[i].transform.position.y < 800f)//dont do visible to eyes since also used by ai in background
				{
					
					if(target == null)
					{
						target = enemies[i];
					}else{
						
						// After the first candidate, a target only replaces it if it is above the
						// cannon and closer.
						if(enemies[i].transform.position.y > this.transform.position.y && Vector3.Distance(transform.position,target.transform.position) > Vector3.Distance(transform.position,enemies[i].transform.position) )
						{
							target = enemies[i];
						}
					}
					
				}//end if below top boundary
			}//end for
			
			//search boss parts if there are no enemies
			if(target == null)
			{
				enemies	 = GameObject.FindGameObjectsWithTag("BossPart");
				
				for(int i =0 ; i < enemies.Length ; i ++)
				{
					if(enemies[i].transform.position.y < 800f)
					{
						if(target == null)
						{
							target = enemies[i];
						}else{
							
							if(enemies[i].transform.position.y > this.transform.position.y && Vector3.Distance(transform.position,target.transform.position) > Vector3.Distance(transform.position,enemies[i].transform.position))
							{
								target = enemies[i];
							}
						}
						
					}//end if below top boundary
				}//end for
			}//end boss check
			
		}else{
			target = GameObject.FindGameObjectWithTag("Player");
		}//end if is fired by player
		
		
		PlayerBullet bullet = getBullet(this.gameObject.transform.position);
		// With no target found, null is passed as the follow target.
		bullet.startFollowShot(target,bulletSpeed,followShotTolerance);
	}//end method
	
	private void straightDoubleFire()
	{
		Vector3 pos =  this.gameObject.transform.position;
		PlayerBullet bullet = getBullet(new Vector3(pos.x -10f , pos.y , pos.z));
		bullet.setAngleAndShoot(bulletSpeed,angleOfFire);
		
		bullet 	=  getBullet(new Vector3(pos.x +5f , pos.y , pos.z));
		bullet.setAngleAndShoot(bulletSpeed,angleOfFire);
	}
	
	private void startClusterFire()
	{
		//object pool is behind the scenes a object recycler, not a new creator
		//when we don't need the object we turn it off; We can call it again to give the appearanceof new
		Vector3 pos =  this.gameObject.transform.position;
		//also have cluster class muffiiled to prvent confusion
		ClusterBullet bullet = getClusterBullet(pos);
		//since sine the enemy uses the same class we need to rorate it again AFTERsetup!
		Vector3 vect = bullet.transform.eulerAngles;
		// The player's cluster is turned 180 degrees since enemies share this class.
		bullet.transform.eulerAngles = new Vector3(vect.x,vect.y,isFiredByPlayer ? 180 : 0);
		
		
		//pass into array or objects ints and speeds
		ClusterDTO mClusterDTO = new ClusterDTO(clusterExplosionTime,-bulletSpeed,clusterItemSpeed,clusterItemCount); 
		bullet.setAngleAndShoot(mClusterDTO);
		
	}//end startClusterFire
	
	//helper method to reduce redunandcy
	private  PlayerBullet getBullet(Vector3 posVect)
	{
		//offset if have offset designated
		posVect += PositionOffSet;

		// Spawned from the pooled bullet first; rocket and twin laser types return it and respawn
		// from their own prefab.
		PlayerBullet bullet = ObjectPool.Spawn(bulletPrefab,posVect);

		//kill any attached animations first that might be attached
		tk2dSpriteAnimator anim = bullet.gameObject.GetComponent<tk2dSpriteAnimator>();
		if(anim != null)
		{
			// Pooled bullets may carry a flame animator from earlier use, so it is removed before
			// reuse.
			GameObject.Destroy(anim);
		}
		anim =  null;


		switch(mWeaponType)
		{
		case Constant.Player_Secondary_Weapon_Type.RocketI:
			//give as if it is a whole new bullet
			bullet.Recycle();

			bullet 	= ObjectPool.Spawn(Rocket1Prefab,posVect);
			bullet.isRocket = true;
			bullet.DAMAGE = 10f;
			break;
		case Constant.Player_Secondary_Weapon_Type.RocketII:
			//give as if it is a whole new bullet
			bullet.Recycle();

			bullet 	= ObjectPool.Spawn(Rocket2Prefab,posVect);
			bullet.isRocket = true;
			bullet.DAMAGE = 35f;
			break;
		case Constant.Player_Secondary_Weapon_Type.TrackerGun:
			bullet.DAMAGE = 50f;
			break;
		case Constant.Player_Secondary_Weapon_Type.Lazer:
			
			bullet.isBlackWaveBullet= true;
			bullet.DAMAGE = 1300f;

			//since is just a straight bullet set dela out of the way
			bullet.transform.parent = transform;

			break;
		case Constant.Player_Secondary_Weapon_Type.LazerTracker:
			bullet.isSecondaryLazer = true;
			bullet.DAMAGE = 230f;
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserPallets:
			bullet.isSecondaryLazer = true;
			bullet.DAMAGE = 32f;
			break;
		case Constant.Player_Secondary_Weapon_Type.TwinLaser:
			//give as if it is a whole new bullet
			bullet.Recycle();

			bullet 	= ObjectPool.Spawn(LaserPrefab,posVect);
			bullet.isSecondaryLazer = true;
			bullet.DAMAGE = 400f;
			break;
		case Constant.Player_Secondary_Weapon_Type.LaserWall:
			bullet.isSecondaryLazer = true;
			bullet.DAMAGE = 450f;

			//since is just a straight bullet set dela out of the way
			bullet.transform.parent = transform;

			break;
		case Constant.Player_Secondary_Weapon_Type.FlameThrower:
			// Each flame bullet gets a fresh animator, which the next spawn destroys again.
			anim = bullet.gameObject.AddComponent<tk2dSpriteAnimator>();
			anim.Library = animLibrary;
			anim.Play("FlameThower");
			bullet.DAMAGE = 350f;
			bullet.isFlameThrower = true;
			iTween.ShakeScale(bullet.gameObject,new Vector3(0.2f,0.2f,0.0f),10000);

			break;
		case Constant.Player_Secondary_Weapon_Type.LaserBurst:
			bullet.isSecondaryLazer = true;
			bullet.DAMAGE = 1100f;
			
			//since is just a straight bullet set dela out of the way
			bullet.transform.parent = transform;
			
			break;
		case Constant.Player_Secondary_Weapon_Type.DiamondShot:
			bullet.DAMAGE = 125f;
                break;
		case Constant.Player_Secondary_Weapon_Type.GreenWave:
			bullet.isSecondaryLazer = true;
			bullet.DAMAGE = 350f;
                break;
		}//end switch
		
		bullet.isPlayerBullet = isPlayerBullet;

	

		// Scale is applied last so it also covers the respawned rocket and laser prefabs.
		bullet.transform.localScale = new Vector3(BulletScale,BulletScale,BulletScale);


		return bullet;
	}//end method

	private  ClusterBullet getClusterBullet(Vector3 posVect)
	{
		ClusterBullet bullet = ObjectPool.Spawn(clusterPrefab,posVect);  

		bullet.isPlayerBullet = isPlayerBullet;

		bullet.transform.localScale = new Vector3(BulletScale,BulletScale,BulletScale);
		return bullet;
	}//end method

	public void upgrade(DTO.Pickup mUpgrade)
	{

	}


	public void applyFirePattern(Constant.Bullet_Pattern mPattern)
	{

	}

	//mostly used for boss
	public GameObject getLaserObject()
	{
		return laserInstace != null ? laserInstace.gameObject : null;
	}


	public bool isOnRightSide	= false;
	private float timeCount 	= 0;
	private int waveCurrentCount = 0;
}//end class
