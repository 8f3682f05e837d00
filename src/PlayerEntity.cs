/*
 * Sets up and drives the player's helicopter. On Start it reads the cached helicopter choice and
 * the saved loadout, then turns on the matching model. It adds that model's rocket pod cannons,
 * plus any missile extra-slot cannons, to the shared rockets launcher, counts bomb slots into
 * BombCount, and sets the joystick speed. HeliView then rebuilds the weapon models on the slot
 * anchors, destroying the previous set kept in DynamicWeapons. During play, fireBomb drops bombs
 * until bombFired reaches BombCount and RefillBombs resets it, flashing the scene light. The move
 * methods reposition the player, and pickUpUpgrade routes pickups to the cannon, cash, health or
 * shield handlers.
 */
using UnityEngine;
using System.Collections;
using DTO;
using System.Collections.Generic;

public class PlayerEntity : Entity {
	public UnitMetaInfo mMetaIfo;
	
	public Cannon	mCannon;	//temporary
	public GameObject[] bombPrefabs;
	public GameObject[] bombModelPrefabs;
	public PlayerBullet[] misslePrefabs;

	public int currentHealth;
	public Constant.Bullet_Pattern currentBulletPattern;
	
	bool ep1Completed=false, ep2Completed=true, ep3Completed=false;
	public HUDHandler hudHandler;
	
	/// <summary>
	/// Given as a percent and divided by 100 before it reaches upgradeHealth, so the default 20 is
	/// passed as 0.2.
	/// </summary>
	public float healthUpgradePercentage=20;

	/// <summary>
	/// Start indexes this as 0 LittleBird, 1 Kawasaki, 2 Hind, 3 Apache; HeliParent is indexed in
	/// the same order by HeliView.
	/// </summary>
	public GameObject[] helicopters;

	public FireCannonsOnButtonPress rockets;
	
	/// <summary>
	/// Bombs allowed per refill. It starts at 0 and rises by one for each extra slot set to BOMB,
	/// so LittleBird, which gets no extra slots, stays at 0 unless the tutorial override is used.
	/// </summary>
	int BombCount = 0;
	/// <summary>
	/// Bombs dropped since the last RefillBombs; fireBomb stops once this reaches BombCount.
	/// </summary>
	private int bombFired;

	/// <summary>
	/// Start reads entries 0 and 1, so at least two pods must be assigned.
	/// </summary>
	public Cannon[] TutorialRocketPods;

	/// <summary>
	/// The extra-slot anchor arrays are indexed by slot number in HeliView: 0 to 3 for Apache, 0 to
	/// 1 for Kawasaki and Hind.
	/// </summary>
	public GameObject[] Apache_MissleExtraSlot;
	public GameObject[] Kawasaki_MissleExtraSlot;
	public GameObject[] Hind_MissleExtraSlot;

	public GameObject[] Apache_BombExtraSlot;
	public GameObject[] Kawasaki_BombExtraSlot;
	public GameObject[] Hind_BombExtraSlot;

	public GameObject[] Apache_RegularSlot;
	public GameObject[] Kawasaki_RegularSlot;
	public GameObject[] Hind_RegularSlot;
	public GameObject[] LittleBird_RegularSlot;
	/// <summary>
	/// Every model HeliView spawns is added here, so the next HeliView call can destroy it.
	/// </summary>
	public List<GameObject> DynamicWeapons;
	
	public Transform[] HeliParent;

	/// <summary>
	/// Copied into JoystickMovement.SpeedVector by Start; on sea levels it is scaled by 0.06, so
	/// Apache's (600,450) becomes (36,27).
	/// </summary>
	private Dictionary<StoreUIManager.StoreHeliType,Vector2> HeliSpeedMapping = new Dictionary<StoreUIManager.StoreHeliType, Vector2>{ 
		{StoreUIManager.StoreHeliType.LITTLEBIRD,new Vector2(300f, 250f)},
		{StoreUIManager.StoreHeliType.KAWASAKI, new Vector2(600f,450f)},
		{StoreUIManager.StoreHeliType.HIND,new Vector2(400f,300f)},
		{StoreUIManager.StoreHeliType.APACHE,new Vector2(600f,450f)}
	};

	public void SetBombCountForTutorial()
	{
		// Makes the bombFired < BombCount limit in fireBomb effectively unreachable during the
		// tutorial.
		BombCount = 10000;
	}
	
	public bool AreBombsFull()
	{
		// Only looks at bombFired, so it is true right after a refill even when BombCount is 0.
		return  (bombFired == 0);
	}

	void Start () {
		// Entity's own setup runs before any helicopter is configured.
		base.Start();
		// Until the gameplay tutorial has been completed, the first two tutorial pods use 4-round
		// clips.
		if(!PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial())
		{
			TutorialRocketPods[0].clipSize = 4;
			TutorialRocketPods[1].clipSize = 4;
		}

		// The manager is a local that is dropped after generateLevelInfo, so only that call's side
		// effects remain.
		LevelManager levelManager = new LevelManager();
		levelManager.generateLevelInfo ();
		StoreUIManager.StoreHeliType selectedHeli = Constant.CachedSelectedHeli;
		// Each case turns on one model, adds its rocket pods and sets the speed. Extra pods are
		// set only for Hind and Kawasaki (2 slots) and Apache (4). A value with no case skips all
		// of this but still reaches HeliView.
		switch(selectedHeli)
		{
			case StoreUIManager.StoreHeliType.HIND:

					helicopters[2].SetActive(true);
					EnableAndSetRocketPods(helicopters[2]);
					EnableAndSetExtraPods(helicopters[2], 2, selectedHeli);
					this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli];
					// On sea levels this overwrites the speed just set, so the unscaled value only
					// stands on other levels.
					if(Constant.IsSeaLevel)
						this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli]*0.06f;
					break;
			case StoreUIManager.StoreHeliType.KAWASAKI:

					helicopters[1].SetActive(true);
					EnableAndSetRocketPods(helicopters[1]);
					EnableAndSetExtraPods(helicopters[1], 2, selectedHeli);
					this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli];
					if(Constant.IsSeaLevel)
						this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli]*0.06f;
					break;
			case StoreUIManager.StoreHeliType.APACHE:

					helicopters[3].SetActive(true);
					EnableAndSetRocketPods(helicopters[3]);
					EnableAndSetExtraPods(helicopters[3], 4, selectedHeli);
					this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli];
					if(Constant.IsSeaLevel)
						this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli]*0.06f;
					break;
			case StoreUIManager.StoreHeliType.LITTLEBIRD:
					helicopters[0].SetActive(true);
					EnableAndSetRocketPods(helicopters[0]);
					this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli];
					if(Constant.IsSeaLevel)
						this.GetComponent<JoystickMovement>().SpeedVector = HeliSpeedMapping[selectedHeli]*0.06f;
					break;

		}
		// Draws the weapon models after the pods are wired, for the same helicopter.
		HeliView(selectedHeli);
	}
	
	
	
	public void RefillBombs()
	{
		// Only the used count is reset; BombCount keeps its value.
		bombFired = 0;
	}
	
	public bool HasBombs()
	{
		// Tells whether any bomb slot is equipped, not how many bombs are left before the next
		// refill.
		return (BombCount > 0);
	}

	void EnableAndSetRocketPods(GameObject helicopter)
	{
		// With no rocket selected, none of this helicopter's pods are added to the launcher.
		if(PlayerPreferenceManager.GetSelectedRocket() == WorkshopUIManager.RocketType.NONE)
			return;

		// Every child of the RocketPods node is expected to carry a Cannon, because its bullet
		// prefabs are set right after the lookup.
		Transform rockets = helicopter.transform.FindChild("RocketPods");

		for(int i = 0;i<rockets.childCount;i++)
		{
			Cannon rocketChildren = rockets.transform.GetChild(i).GetComponent<Cannon>();
			// Appends to the launcher's list, so a second call for the same helicopter would add
			// the same cannons again.
			this.rockets.cannons.Add(rocketChildren);
			// Both bullet fields get the missile prefab for the selected rocket type, indexed by
			// the enum's integer value.
			rocketChildren.bulletPrefabS = rocketChildren.bulletPrefab = misslePrefabs[(int)PlayerPreferenceManager.GetSelectedRocket()];
		}

	}

	/// <summary>
	/// Slot i maps to SlotType value i, and to the i-th child of "ExtraSlots"; each bomb slot
	/// raises BombCount by one, each missile slot adds a cannon when a rocket is selected.
	/// </summary>
	void EnableAndSetExtraPods(GameObject helicopter,int numSlots, StoreUIManager.StoreHeliType selected)
	{
		// Child i of ExtraSlots is only read for missile slots, so bomb slots need no Cannon under
		// this node.
		Transform extrapods = helicopter.transform.FindChild("ExtraSlots");

		for(int i=0;i<numSlots;i++)
		{
		 // The slot preference is read once per branch; a slot set to NONE, or to MISSLE with no
		 // rocket selected, changes nothing.
		 if(PlayerPreferenceManager.GetExtraSlot((WorkshopUIManager.SlotType)System.Enum.ToObject(typeof(WorkshopUIManager.SlotType),i))==WorkshopUIManager.ExtraSlot.BOMB)
		 	BombCount++;
		 else if(PlayerPreferenceManager.GetExtraSlot((WorkshopUIManager.SlotType)System.Enum.ToObject(typeof(WorkshopUIManager.SlotType),i))==WorkshopUIManager.ExtraSlot.MISSLE && PlayerPreferenceManager.GetSelectedRocket() != WorkshopUIManager.RocketType.NONE)
		 {
		 	Cannon child = extrapods.transform.GetChild(i).GetComponent<Cannon>();
		 	child.bulletPrefabS = child.bulletPrefab =  misslePrefabs[(int)(PlayerPreferenceManager.GetSelectedRocket())];
			this.rockets.cannons.Add(child);

		 }
		}
	}

	/// <summary>
	/// Can be called again with another helicopter, because it first destroys every model spawned
	/// by the previous call.
	/// </summary>
	public void HeliView(StoreUIManager.StoreHeliType heli)
	{
		//		Destroy helicopter weaponry
		if(DynamicWeapons == null )
			DynamicWeapons = new List<GameObject>();
		else {
			// Each tracked model is destroyed, then the list is cleared so it holds no references
			// to destroyed objects.
			foreach(var machine in DynamicWeapons)
				{
					Destroy(machine);
				}
			DynamicWeapons.Clear();
		}
		
//		Instantiate the required helicopter weaponry
		GameObject bombSprite=null, rocketSprite=null;
		// Display models come from bombModelPrefabs, while fireBomb spawns from bombPrefabs; both
		// are indexed by the selected bomb type.
		if(PlayerPreferenceManager.GetSelectedBomb()!=WorkshopUIManager.BombType.NONE)
			bombSprite = bombModelPrefabs[(int)PlayerPreferenceManager.GetSelectedBomb()];
		if(PlayerPreferenceManager.GetSelectedRocket()!=WorkshopUIManager.RocketType.NONE)
			rocketSprite = misslePrefabs[(int)PlayerPreferenceManager.GetSelectedRocket()].gameObject;
		
		switch(heli)
		{
		case StoreUIManager.StoreHeliType.APACHE:
			for(int i=0;i<Apache_RegularSlot.Length;i++)
			{
				// With no rocket selected, the loop exits on its first pass and no regular-slot
				// models are made.
				if(PlayerPreferenceManager.GetSelectedRocket()==WorkshopUIManager.RocketType.NONE)	break;
				GameObject rocket = Instantiate(rocketSprite,Apache_RegularSlot[i].transform.position, Apache_RegularSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[3];
				rocket.transform.localScale= Apache_RegularSlot[i].transform.localScale;
				
				// Turns off the copy's Fire Spray child. The missile prefab must have a child with
				// that name, or FindChild returns null and this line throws.
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}

			// An empty SLOT1 ends the whole Apache case, so SLOT2 to SLOT4 are not drawn even if
			// they are filled.
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT1) == WorkshopUIManager.ExtraSlot.NONE)	
				break;
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT1) == WorkshopUIManager.ExtraSlot.BOMB)
			{
				int i=0;
				// Bomb slot i takes position, rotation and scale from Apache_BombExtraSlot[i] and
				// is parented under HeliParent[3], the Apache entry.
				GameObject bomb = Instantiate( bombSprite, Apache_BombExtraSlot[i].transform.position, Apache_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[3];
				bomb.transform.localScale= Apache_BombExtraSlot[i].transform.localScale;
				
				
				DynamicWeapons.Add(bomb);
			}
			else if(rocketSprite != null)
			{
				int i =0;
				GameObject rocket = Instantiate(rocketSprite,Apache_MissleExtraSlot[i].transform.position, Apache_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[3];
				rocket.transform.localScale=Apache_MissleExtraSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			// SLOT2 to SLOT4 test BOMB and MISSLE explicitly, so a NONE slot here is simply
			// skipped.
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT2) == WorkshopUIManager.ExtraSlot.BOMB){
				int i=1;
				GameObject bomb = Instantiate( bombSprite, Apache_BombExtraSlot[i].transform.position, Apache_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[3];
				bomb.transform.localScale = Apache_BombExtraSlot[i].transform.localScale;
				
				DynamicWeapons.Add(bomb);
			}
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT2) == WorkshopUIManager.ExtraSlot.MISSLE && rocketSprite != null){
				int i= 1;
				GameObject rocket = Instantiate(rocketSprite,Apache_MissleExtraSlot[i].transform.position, Apache_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[3];
				rocket.transform.localScale=Apache_MissleExtraSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT3) == WorkshopUIManager.ExtraSlot.BOMB){
				int i=2;
				GameObject bomb = Instantiate( bombSprite, Apache_BombExtraSlot[i].transform.position, Apache_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[3];
				bomb.transform.localScale= Apache_BombExtraSlot[i].transform.localScale;
				
				
				DynamicWeapons.Add(bomb);
			}
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT3) == WorkshopUIManager.ExtraSlot.MISSLE && rocketSprite != null){
				int i=2;
				GameObject rocket = Instantiate(rocketSprite,Apache_MissleExtraSlot[i].transform.position, Apache_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[3];
				rocket.transform.localScale=Apache_MissleExtraSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT4) == WorkshopUIManager.ExtraSlot.BOMB){
				int i=3;
				GameObject bomb = Instantiate( bombSprite, Apache_BombExtraSlot[i].transform.position, Apache_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[3];
				bomb.transform.localScale= Apache_BombExtraSlot[i].transform.localScale;
				
				DynamicWeapons.Add(bomb);
			}
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT4) == WorkshopUIManager.ExtraSlot.MISSLE && rocketSprite != null){
				int i=3;
				GameObject rocket = Instantiate(rocketSprite,Apache_MissleExtraSlot[i].transform.position, Apache_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[3];
				rocket.transform.localScale = Apache_MissleExtraSlot[i].transform.localScale;				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			break;

		case StoreUIManager.StoreHeliType.KAWASAKI:
			// Kawasaki draws only SLOT1 and SLOT2, matching the two extra slots Start gives it,
			// with models parented under HeliParent[1].
			for(int i=0;i<Kawasaki_RegularSlot.Length;i++)
			{
				if(PlayerPreferenceManager.GetSelectedRocket()==WorkshopUIManager.RocketType.NONE)	break;
				GameObject rocket = Instantiate(rocketSprite,Kawasaki_RegularSlot[i].transform.position, Kawasaki_RegularSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[1];
				rocket.transform.localScale= Kawasaki_RegularSlot[i].transform.localScale;
				
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			// As for Apache, an empty SLOT1 skips SLOT2 as well.
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT1) == WorkshopUIManager.ExtraSlot.NONE)	
				break;
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT1) == WorkshopUIManager.ExtraSlot.BOMB)
			{
				int i=0;
				GameObject bomb = Instantiate( bombSprite, Kawasaki_BombExtraSlot[i].transform.position, Kawasaki_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[1];
				bomb.transform.localScale = Kawasaki_BombExtraSlot[i].transform.localScale;
				
				DynamicWeapons.Add(bomb);
			}
			else if(rocketSprite != null)
			{
				int i =0;
				GameObject rocket = Instantiate(rocketSprite,Kawasaki_MissleExtraSlot[i].transform.position, Kawasaki_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[1];
				rocket.transform.localScale= Kawasaki_MissleExtraSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT2) == WorkshopUIManager.ExtraSlot.BOMB){
				int i=1;
				GameObject bomb = Instantiate( bombSprite, Kawasaki_BombExtraSlot[i].transform.position, Kawasaki_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[1];
				bomb.transform.localScale = Kawasaki_BombExtraSlot[i].transform.localScale;
				
				
				DynamicWeapons.Add(bomb);
			}
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT2) == WorkshopUIManager.ExtraSlot.MISSLE && rocketSprite != null){
				int i= 1;
				GameObject rocket = Instantiate(rocketSprite, Kawasaki_MissleExtraSlot[i].transform.position, Kawasaki_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[1];
				rocket.transform.localScale= Kawasaki_MissleExtraSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			break;

		case StoreUIManager.StoreHeliType.HIND:
			// Hind follows the Kawasaki pattern with two extra slots, parented under
			// HeliParent[2].
			for(int i=0;i<Hind_RegularSlot.Length;i++)
			{
				if(PlayerPreferenceManager.GetSelectedRocket()==WorkshopUIManager.RocketType.NONE)	break;
				GameObject rocket = Instantiate(rocketSprite,Hind_RegularSlot[i].transform.position, Hind_RegularSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[2];
				rocket.transform.localScale= Hind_RegularSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT1) == WorkshopUIManager.ExtraSlot.NONE)	
				break;
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT1) == WorkshopUIManager.ExtraSlot.BOMB)
			{
				int i=0;
				GameObject bomb = Instantiate( bombSprite, Hind_BombExtraSlot[i].transform.position, Hind_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[2];
				bomb.transform.localScale= Hind_BombExtraSlot[i].transform.localScale;
				
				DynamicWeapons.Add(bomb);
			}
			else if(rocketSprite != null)
			{
				int i =0;
				GameObject rocket = Instantiate(rocketSprite,Hind_MissleExtraSlot[i].transform.position, Hind_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[2];
				rocket.transform.localScale= Hind_MissleExtraSlot[i].transform.localScale;
				
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			
			
			if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT2) == WorkshopUIManager.ExtraSlot.BOMB){
				int i=1;
				GameObject bomb = Instantiate( bombSprite, Hind_BombExtraSlot[i].transform.position, Hind_BombExtraSlot[i].transform.rotation) as GameObject;
				bomb.transform.parent = HeliParent[2];
				bomb.transform.localScale= Hind_BombExtraSlot[i].transform.localScale;
				
				
				DynamicWeapons.Add(bomb);
			}
			else if(PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT2) == WorkshopUIManager.ExtraSlot.MISSLE && rocketSprite != null){
				int i= 1;
				GameObject rocket = Instantiate(rocketSprite,Hind_MissleExtraSlot[i].transform.position, Hind_MissleExtraSlot[i].transform.rotation) as GameObject;
				rocket.transform.parent = HeliParent[2];
				rocket.transform.localScale= Hind_MissleExtraSlot[i].transform.localScale;
				
				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			break;

		case StoreUIManager.StoreHeliType.LITTLEBIRD:	
			// LittleBird has regular slots only, matching Start, which sets no extra pods for it.
			for(int i=0;i<LittleBird_RegularSlot.Length;i++)
			{
				if(PlayerPreferenceManager.GetSelectedRocket()==WorkshopUIManager.RocketType.NONE)	break;
				GameObject rocket = Instantiate(rocketSprite,LittleBird_RegularSlot[i].transform.position, LittleBird_RegularSlot[i].transform.rotation) as GameObject;
				
				rocket.transform.parent = HeliParent[0];
				rocket.transform.localScale= LittleBird_RegularSlot[i].transform.localScale;

				rocket.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(rocket);
			}
			break;
		}
	}

	/// <summary>
	/// Drops one bomb per call while bombFired is below BombCount and does nothing otherwise. With
	/// two bomb slots, BombCount is 2, so a third call before RefillBombs is ignored.
	/// </summary>
	public void fireBomb () {
		print ("firing bomb");
		if (bombFired < BombCount) {
			int selected = (int)PlayerPreferenceManager.GetSelectedBomb();
			// The bomb spawns at the player's world position with no rotation and no parent.
			GameObject bomb = (GameObject)Instantiate (bombPrefabs[selected], this.transform.position, Quaternion.identity ); 
			bomb.GetComponentInChildren<BombScript>().TriggerFire = true;
			// On sea levels the bomb is shrunk to 0.08 and turned to match the player.
			if(Constant.IsSeaLevel)
			{
				bomb.transform.localScale = new Vector3 (0.08f,0.08f,0.08f);
				bomb.transform.rotation = this.transform.rotation;
			}
			bombFired++;
			Constant.getSoundManager().playSound(Constant.Sounds.FIRE3);
			// Only one flash runs at a time; drops made during a flash do not start another
			// coroutine.
			if(!isFlashing)
			{
				isFlashing = true;
				StartCoroutine(bombFlash());
			}
		}
	}
	
	/// <summary>
	/// Set by fireBomb and cleared only at the end of bombFlash.
	/// </summary>
	bool isFlashing = false;
	public float bombMaxGlowIntesity = 0.7f;
	public float bombGlowIntensitySpeed = 1.4f;

	/// <summary>
	/// Raises the directional light by bombGlowIntensitySpeed per second until it reaches
	/// bombMaxGlowIntesity, then lowers it back. Starting from 0.3 with the defaults 0.7 and 1.4,
	/// each ramp takes about 0.29 s. If the light already starts at or above the peak, both loops
	/// are skipped.
	/// </summary>
	IEnumerator bombFlash () {
		// Depends on an object named Root with a child named "Directional light" holding a Light.
		Light light = GameObject.Find("Root").transform.FindChild("Directional light").GetComponent<Light>();
		float origIntensity = light.intensity;
		while (light.intensity < bombMaxGlowIntesity) {
			light.intensity = light.intensity+bombGlowIntensitySpeed*Time.deltaTime;
			yield return null;
		}
		// Holds the peak for one extra frame before the light fades.
		yield return null;
		while (light.intensity > origIntensity) {
			light.intensity = light.intensity-bombGlowIntensitySpeed*Time.deltaTime;
			yield return null;
		}
		// The last fading step can overshoot below the start, so the saved value is restored
		// exactly.
		light.intensity = origIntensity;
		isFlashing = false;
	}
	void Update () {
	

	
	}
	
	public void setMovement(float pX, float pY)
	{
		// Adds the offset to the local position and clamps each axis to
		// minPosLimits..maxPosLimits, keeping z. With x at 5, pX 3 and a max x of 6, x becomes 6.
		Vector3 currentPos = gameObject.transform.localPosition;
		float posX = currentPos.x + pX;
		float posY = currentPos.y + pY;
		if(posX<minPosLimits.x)
		{
			posX = minPosLimits.x;	
		}else if(posX>=maxPosLimits.x)
		{
			posX = maxPosLimits.x;
		}
		if(posY<minPosLimits.y)
		{
			posY = minPosLimits.y;	
		}else if(posY>=maxPosLimits.y)
		{
			posY = maxPosLimits.y;
		}
		gameObject.transform.localPosition = new Vector3(posX,posY,currentPos.z);
	}
	
	public void MovePlayer(Vector3 pos)
	{
		// Sets the world position first, then forces local z to -10 while keeping the resulting
		// local x and y.
		this.gameObject.transform.position = new Vector3(pos.x,pos.y,pos.z);
		Vector3 currentPos = gameObject.transform.localPosition;
		this.gameObject.transform.localPosition = new Vector3(currentPos.x,currentPos.y,-10);
	}
	
	public void MoveTo(Vector3 pos)
	{
		// Tweens over 0.1 s to pos, with its z replaced by -10.
		Vector3 gotoPos = new Vector3(pos.x,pos.y,-10);
		iTween.MoveTo(this.gameObject,gotoPos,0.1f);
	}
	
	public void pickUpUpgrade(Pickup mPickUp)
	{
		// Secondary-weapon pickups are handled here without looking at mType.
		if(mPickUp.isSecondaryWeaponUpgrade)
		{
			if(mPickUp.mSecondaryWeaponType==Constant.Player_Secondary_Weapon_Type.Shield)
			{
				this.gameObject.GetComponent<PlayerCollisionScript>().enableSheild();
			}
			else if(mPickUp.mSecondaryWeaponType==Constant.Player_Secondary_Weapon_Type.Bomb)
			{
				// Records the bomb through PreferenceManager with a value of 1; BombCount is not
				// changed.
				PreferenceManager.SetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb,1);
			}
		}else
		{
				Debug.Log(">>>>>>>>>    >>>....."+mPickUp.mType.ToString());
			switch(mPickUp.mType)
			{
			case Constant.PICK_UP.Bullet_Count:
				mCannon.upgrade(mPickUp);
				break;
			case Constant.PICK_UP.Cash:		
				PreferenceManager.addCash(mPickUp.mValue);
				break;
			case Constant.PICK_UP.Coins:
				PreferenceManager.addCoins(mPickUp.mValue);
				break;
			case Constant.PICK_UP.Health:
				// With the default of 20, this passes 0.2.
				this.gameObject.GetComponent<PlayerCollisionScript>().upgradeHealth(healthUpgradePercentage/100);
				hudHandler.PickUpHealth();
				break;
			case Constant.PICK_UP.Bomb:
				// Only the HUD is told of the pickup; BombCount and bombFired are not changed.
				hudHandler.PickUpBomb();
				break;
			case Constant.PICK_UP.Shield:
				// With no shield up, the pickup turns one on; otherwise the HUD is told of the
				// pickup instead.
				if(this.GetComponent<PlayerCollisionScript>().getCurrentSheild()<=0)
				{
					this.GetComponent<PlayerCollisionScript>().enableSheild();
				}else
				{
					hudHandler.PickUpShield();
				}
				break;
			}
		}
	}
	
	public static string GetPlaneSpriteName(Constant.PlayerPlane mPlane)
	{
		// Unlisted planes fall back to the same sprite name as Heli1.
		switch(mPlane)
		{
		case Constant.PlayerPlane.Heli1:
			return "player";
		case Constant.PlayerPlane.Heli2:
			return "player_02U1";
		case Constant.PlayerPlane.Heli3:
			return "player_02U2";
		case Constant.PlayerPlane.Heli4:
			return "player_02U3";
		default:
			return "player";
		}
	}
}
