/*
 * Drives two scrolling background patches and fills their spawn points with enemies. Start
 * instantiates the episode's patch prefab twice, subscribes to EnvironmentItem's static hooks and
 * creates pools for the carriers. Each time a patch shows a layout it calls onEnvironmentCreated
 * with that layout's spawn points. That drains the spawner's ground queue into free "ground"
 * points and places carriers and towers once the initial skips are used up. The stop and start
 * methods set flags on the patches, which each patch's movement coroutine reads every frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
public class EnvironmentControllerScript : MonoBehaviour
{
	private const String PrefabPrefix = "EnvEpisode";

	
	//These are the environment patches
	private EnvironmentItem Patch1, Patch2, Patch3, Patch4; 
	private int SlotCount;

	public EnemyScript Carrier1Prefab, Carrier2Prefab, TowerPrefab;
	public EnemyContaierHandler EnemySpawner;

	/// <summary>
	/// Counts skipped calls to hasMissedInitialSpawning, up to 2. Carriers and towers spawn only
	/// after both skips are used.
	/// </summary>
	public int missCount = 0;
	public bool isFirstTimeSpawn;

	// Use this for initialization
	void Start()
	{
		SpawnEnvironmentPrefab(Constant.CURRENT_EP);

		// These are static hooks that outlive this object, so both OnDisable and OnDestroy remove
		// them.
		EnvironmentItem.onEnvironmentSpawnedEvent+=onEnvironmentCreated;
		EnvironmentItem.checkIsSeaEnviroment+=isSeaEnviroment;

		if(Carrier1Prefab!=null) ObjectPool.CreatePool<EnemyScript>(Carrier1Prefab); // Initialize carrier to use with object pooler
		if(Carrier2Prefab!=null) ObjectPool.CreatePool<EnemyScript>(Carrier2Prefab);
	}

	//to be used on the boss init
	public void stopEnvironmentCreation()
	{
		// isStopping makes each patch multiply its speed by 0.99 every frame. StopAll then halts
		// the patch coroutines after Constant.BOSS_STOPTIME seconds.
		Patch1.isStopping = true;
		Patch2.isStopping = true;
		if(Patch3!=null)Patch3.isStopping = true;
		if(Patch4!=null)Patch4.isStopping = true;
		Invoke("StopAll",Constant.BOSS_STOPTIME);
	}

	public void stopEnvironmentSpawining()
	{
		// With stopSpawning set, patches keep scrolling past the exit line without wrapping back
		// up, so no new layout or spawn event is raised.
		Patch1.stopSpawning = true;
		Patch2.stopSpawning = true;
	}

	public void startEnviromentSpwaining()
	{
		Patch1.stopSpawning = false;
		Patch2.stopSpawning = false;
	}

	public void startEnvironmentCreation()
	{
		Patch1.isStopping = false;
		Patch2.isStopping = false;
		if(Patch3!=null)Patch3.isStopping = false;
		if(Patch4!=null)Patch4.isStopping = false;
	}

	/// <summary>
	/// Stopping the coroutines ends each patch's movement loop. startEnvironmentCreation only
	/// clears isStopping and does not restart the loop; EnviromentSpawnEp3 does.
	/// </summary>
	public void StopAll() {
		Patch1.StopAllCoroutines ();
		Patch2.StopAllCoroutines ();
	}

	private void SpawnEnvironmentPrefab(int EpisodeNumber)
	{
		// The two patches start 800 units apart vertically. Each moves back to 1200 once it drops
		// to -400, so they leapfrog.
		Patch1	=	getItem(EpisodeNumber, "", new Vector3(240, 400, -1));
		Patch2	=	getItem(EpisodeNumber, "", new Vector3(240, 1200, -1));
	}

	public void speedUp(float speedUpX, float speedUpTimeDeltaLimit)
	{
		//This one is empty for legacy code
	}
	//This function is used in episode3 to restart the enviromnent patches
	public void EnviromentSpawnEp3()
	{
		// Puts both patches back at their starting positions and restarts their movement
		// coroutines, which undoes StopAll. It also moves this controller to y 10.
		Patch1.transform.position = new Vector3(240, 400, -1);
		Patch2.transform.position = new Vector3(240, 1200, -1);
		Patch1.StartEpisode3Coroutine();
		Patch2.StartEpisode3Coroutine();
		this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,10,this.gameObject.transform.position.z);
	}
	private EnvironmentItem getItem(int EpisodeNumber, string postFix, Vector3 posVect)
	{
		// The resource name is the prefix plus the episode number plus postFix, e.g. episode 3
		// with an empty postFix loads "EnvEpisode3".
		GameObject _gameObject	=		Instantiate(Resources.Load(PrefabPrefix + EpisodeNumber + postFix)) as GameObject;
		_gameObject.transform.parent		=	this.gameObject.transform;
		_gameObject.transform.localPosition=posVect;

		EnvironmentItem	returnValue	=	_gameObject.GetComponent<EnvironmentItem>();
		return returnValue;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Fired by EnvironmentItem each time a patch picks a new layout, with that layout's spawn
	/// points; episode 4 spawns no ground units.
	/// </summary>
	public void onEnvironmentCreated(List<GameObject> pointList)
	{
		// Episodes 1, 2, 3 and 5 spawn land units. Episode 4 and any number outside 1 to 5 spawn
		// none.
		switch(Constant.CURRENT_EP)
		{
			case 1:SpawnGroundUnits(Constant.Theater.LAND,pointList);
				break; 
			case 2:SpawnGroundUnits(Constant.Theater.LAND,pointList);
				break; 
			case 3:SpawnGroundUnits(Constant.Theater.LAND,pointList);
				break; 
			case 4:
			break;
			case 5:SpawnGroundUnits(Constant.Theater.LAND,pointList);
			break;
		}
		// Both carrier prefabs are required because each carrier spawn picks one of them at
		// random.
		if(Carrier1Prefab!=null&&Carrier2Prefab!=null) spawnCarrier(pointList);
		if(TowerPrefab!=null) spawnTower(pointList);

		SlotCount= 0;

	}

	/// <summary>
	/// Runs two more land spawn passes, 0.2 seconds apart.
	/// </summary>
	private IEnumerator keepSpawining(Constant.Theater unitType,List<GameObject> pointList)
	{
		yield return new WaitForSeconds(0.2f);
		SpawnGroundUnits(Constant.Theater.LAND,pointList);
		yield return new WaitForSeconds(0.2f);
		SpawnGroundUnits(Constant.Theater.LAND,pointList);
	}

	/// <summary>
	/// Dequeues every definition that is queued when the call starts and puts one pooled unit on
	/// the first childless "ground" point. The unit becomes that point's child, so each point holds
	/// at most one unit. A definition dequeued when no free point is left is dropped, not requeued.
	/// For example, three definitions and two free points give two units and an empty queue. The
	/// method returns true in every case.
	/// </summary>
	public bool SpawnGroundUnits(Constant.Theater unitType, List<GameObject> pointList)
	{
		String tag	=	(unitType==Constant.Theater.LAND)?Constant.TAG_GROUND:Constant.TAG_SEA;

		Queue<EnemyDefinition> mEnemies=	(unitType==Constant.Theater.LAND)?EnemySpawner.groundEnemies:EnemySpawner.seaEnemies;
		// Count is read before the loop because each Dequeue shrinks it.
		int enemyQueueCount=mEnemies.Count;

		for(int j=enemyQueueCount;j>0;j--)
		{

			EnemyDefinition def	=	mEnemies.Dequeue();
			GameObject pointDef	=	findGOByName(pointList, "ground");

			if(pointDef)
			{
				GameObject unit	= ObjectPool.Spawn<EnemyScript>(def.enemyPrefab).gameObject;
				unit.transform.parent=pointDef.transform;
				unit.transform.localPosition=new Vector3(0,0,-1);
				// Adds one to the shared ground enemy counter for each unit placed.
				Constant.GroundEnemyCount++;
			}
		}
		return true;
	}

	private int getEnemyCount(Queue<EnemyDefinition> Enemies)
	{
		int count=0;
		for(int i=0;i<Enemies.Count;i++)
		{
			EnemyDefinition def	=	EnemySpawner.groundEnemies.Dequeue();
			count+=def.count;
		}
		return count;
	}

	private void spawnCarrier(List<GameObject> pointList)
	{
		if(!hasMissedInitialSpawning()) return; 
		foreach(GameObject _gameObject in pointList)
		{
			if(_gameObject.name.Equals(Constant.TAG_CARRIER))
			{		
				// return, not continue: once a carrier point is already occupied, any later
				// carrier points are skipped for this event.
				if(_gameObject.transform.childCount!=0) return;
				// Random.Range on ints returns 0 to 9. The values 6 to 9 (4 in 10) pick Carrier1,
				// and 0 to 5 pick Carrier2.
				GameObject carrier	= (ObjectPool.Spawn<EnemyScript>(UnityEngine.Random.Range(0,10)>5?Carrier1Prefab:Carrier2Prefab)).gameObject;
				// Turns the collider and renderer back on and hides the death-animation object, so
				// a carrier reused from the pool appears alive.
				carrier.collider.enabled=true;
				carrier.GetComponent<EnemyScript>().deathAnimation.gameObject.SetActive(false);
				carrier.renderer.enabled=true;
				carrier.transform.parent=_gameObject.transform;
				carrier.transform.localPosition=new Vector3(0,0,-1); // Place carrier in parent container on local space
				Constant.GroundEnemyCount++;
			}
		}
	}

	private void spawnTower(List<GameObject> pointList)
	{
		if(!hasMissedInitialSpawning()) return; 
		foreach(GameObject _gameObject in pointList)
		{
			if(_gameObject.name.Equals(Constant.TAG_TOWER))
			{		
				// As with carriers, one occupied tower point ends the tower pass for this event.
				if(_gameObject.transform.childCount!=0) return;
				GameObject tower	= (ObjectPool.Spawn<EnemyScript>(TowerPrefab)).gameObject;
				tower.transform.parent=_gameObject.transform;
				tower.transform.localPosition=new Vector3(0,0,-1); // Place tower in parent container on local space
				Constant.GroundEnemyCount++;
			}
		}
	}

	public bool isSeaEnviroment()
	{
		// The environment counts as sea whenever the spawner has any sea enemies queued.
		return EnemySpawner.seaEnemies.Count>0;
	}

	/// <summary>
	/// Each call that returns false also increments missCount. With both carriers and towers
	/// enabled, the first event uses up both skips (carrier call 0 to 1, tower call 1 to 2), so
	/// both spawn from the second event on. With only one of them enabled, spawning starts on the
	/// third event.
	/// </summary>
	public bool hasMissedInitialSpawning()
	{
		if(missCount<2)
		{
			missCount++;
			return false;
		}
		return true;
	}

	void OnDisable()
	{
		EnvironmentItem.onEnvironmentSpawnedEvent-=onEnvironmentCreated;
		EnvironmentItem.checkIsSeaEnviroment-=isSeaEnviroment;
	}

	void OnDestroy()
	{
		EnvironmentItem.onEnvironmentSpawnedEvent-=onEnvironmentCreated;
		EnvironmentItem.checkIsSeaEnviroment-=isSeaEnviroment;
	}

	public GameObject findGOByName(List<GameObject> pList, String pName)
	{
		foreach(GameObject g in pList)
		{
			// Only childless points match, so an occupied point is never handed out twice. Returns
			// null when every matching point is taken.
			if(g.name.Equals(pName) && g.transform.childCount==0)
			{
				return g;
			}
		}
		return null;
	}
}
