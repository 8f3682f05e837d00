/*
 * Scrolls one background patch downward. Once the patch falls below the exit line, it moves back
 * to the top and shows a randomly chosen layout from its children. The startMovement loop runs
 * every frame and reads isStopping, stopSpawning and Y_SPEED, which other scripts set. Showing a
 * layout collects that layout's SpawnPoint-tagged children the first time, caches them and raises
 * onEnvironmentSpawnedEvent with them so the controller can populate them. The speed-up and
 * speed-down coroutines ramp Y_SPEED toward maxSpeedLimit and then back down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class EnvironmentItem : Entity {
	private const int FLIP_RANDOM = 50;
	private const float SPAWN_Y = 1200.0f;
	private const float EXIT_Y = -400f;

	public static event Action<List<GameObject>> onEnvironmentSpawnedEvent;

	public delegate bool decisionalDelegate();
	public static decisionalDelegate checkIsSeaEnviroment;

	[SerializeField]
	private EnemyScript EnemyPrefab;

	public float Y_SPEED = 2.0f;
	public bool isStopping = false;
	public bool stopSpawning = false;
	public bool resetEnviromentStateOnSpawn = false;
	private bool isFirstTimeSpawn;
	[SerializeField]
	private GameObject[] EnvironmentItemArray;
	/// <summary>
	/// One cached list of spawn points per layout index, parallel to EnvironmentItemArray and
	/// filled the first time that layout is shown.
	/// </summary>
	private List<List<GameObject>> spawnList;
	private EnvironmentControllerScript ecs;

	/// <summary>
	/// Layouts 0 to envPatchesCount-1 are picked at random, e.g. a value of 2 picks index 0 or 1.
	/// It must not exceed the number of layouts.
	/// </summary>
	public int envPatchesCount = 2;

	public bool horizontalFlipEnabled;
	public bool verticleFlipEnabled;

	public float maxSpeedLimit; 

	private int lastItem = 0, currentItem = 0;
	/// <summary>
	/// Makes the first spawnTrain call, which comes from Start, do nothing.
	/// </summary>
	private bool tSpawnedOnce = false;

	private void Start () {
		ecs	=	GameObject.Find("EnvironmentController").GetComponent<EnvironmentControllerScript>();
		ObjectPool.CreatePool<EnemyScript>(EnemyPrefab);
		spawnList	=	new List<List<GameObject>>();
		for(int i = 0; i < EnvironmentItemArray.Length; i++)
		{
			spawnList.Add(new List<GameObject>());
		}
		selectEnvironment();
		StartCoroutine(startMovement());
	}

	public void StartEpisode3Coroutine()
	{
		isStopping =false;
		StartCoroutine(startMovement());
	}

	IEnumerator startMovement () {
		while (true) {
			yield return new WaitForEndOfFrame();

			if(!stopSpawning && this.getY()<= EXIT_Y)
			{
				repositionEnvironment();
				selectEnvironment();
			}

			if(isStopping)
			{
				// Speed decays geometrically without reaching zero, e.g. 2.0 falls to about 1.21
				// after 50 frames.
				Y_SPEED=Y_SPEED*0.99f;	
			}

			// Scaling by Time.deltaTime keeps the scroll in units per second regardless of frame
			// rate.
			this.gameObject.transform.Translate(new Vector3(0, -Y_SPEED* Time.deltaTime, 0));
			yield return Constant._sync (this);
		}
	}

	public IEnumerator SpeedUpParallex (float speedUpX, float speedUpTimeDeltaLimit)
	{
		// Adds one twentieth of the gap per 0.25 seconds, e.g. from 200 to 600 that is 20 per
		// step, 20 steps or 5 seconds. After that first pass, the outer loop only waits one second
		// on each of its remaining iterations.
		float	speedDelta = (maxSpeedLimit - Y_SPEED)/20;

		for(int i = 0; i <= speedUpTimeDeltaLimit; i++)
		{
			while(Y_SPEED < maxSpeedLimit)
			{
				Y_SPEED += speedDelta;
				yield return new WaitForSeconds(0.25f);
			}
			yield return new WaitForSeconds(1);
		}
		StartCoroutine(SpeedDownParallex(speedUpX));
	}

	public IEnumerator SpeedDownParallex (float speedDownX)
	{
		float	SpeedDownDelta = 200;
		// Subtracts 200 once per second, speedDownX-1 times, e.g. speedDownX 3 lowers the speed by
		// 400 over 2 seconds.
		for(int i = 0; i < speedDownX - 1; i++)
		{
			Y_SPEED -= SpeedDownDelta;
			yield return new WaitForSeconds(1);
		}
	}

	private void spawnFrontShip()
	{	
		lastItem	=	currentItem;
		// Always shows layout 3 and applies no flip.
		currentItem	=	3;
		spawnTrain();
		EnvironmentItemArray[lastItem].SetActive(false);
		EnvironmentItemArray[currentItem].SetActive(true);
		
		if(spawnList[currentItem].Count==0)//JustCreated
		{
			fillSpawnPoints();
		}
		if(onEnvironmentSpawnedEvent != null) onEnvironmentSpawnedEvent(spawnList[currentItem]);
	}

	private void selectEnvironment()
	{		
		lastItem	=	currentItem;
		// The upper bound is excluded. The same layout can be picked again, and then the
		// deactivate-then-activate order below leaves it active.
		currentItem	=	UnityEngine.Random.Range(0, envPatchesCount);
		spawnTrain();
		EnvironmentItemArray[lastItem].SetActive(false);
		EnvironmentItemArray[currentItem].SetActive(true);
		
		if(horizontalFlipEnabled||verticleFlipEnabled)
		{
			flipEnvironment();
		}
		
		if(spawnList[currentItem].Count==0)//JustCreated
		{
			fillSpawnPoints();
		}
		if(onEnvironmentSpawnedEvent != null) onEnvironmentSpawnedEvent(spawnList[currentItem]);
	}

	private void fillSpawnPoints()
	{
		// Enumerating a Transform visits direct children only, so deeper spawn points are not
		// collected.
		foreach(Transform tr in EnvironmentItemArray[currentItem].transform)
		{
			if(tr.CompareTag("SpawnPoint"))
			{
				spawnList[currentItem].Add(tr.gameObject);
			}
		}
	}

	private void flipEnvironment()
	{
		Vector3 localScale	=	EnvironmentItemArray[currentItem].transform.localScale;
		int horizontalFlip 	= (horizontalFlipEnabled)?UnityEngine.Random.Range(0,FLIP_RANDOM):0;
		int verticleFlip 	= (verticleFlipEnabled)?UnityEngine.Random.Range(0,FLIP_RANDOM):0;
		// Each enabled axis flips when its roll in 0 to 49 is above 25, which is 24 of 50
		// outcomes. The x and y scales are set to exactly 1 or -1.
		EnvironmentItemArray[currentItem].transform.localScale	= new Vector3((horizontalFlip>25)?-1:1, (verticleFlip>25)?-1:1, localScale.z);
	}

	private void repositionEnvironment()
	{
		setY(SPAWN_Y);
	}

	private void spawnTrain()
	{
		if(!tSpawnedOnce)
		{	
			tSpawnedOnce = true;
			return;
		}
		// Trains appear only in episode 1 on layout 4, and only while the rail has no children.
		// This requires envPatchesCount above 4.
		if(Constant.CURRENT_EP==1&&currentItem==4)
		{
			GameObject rail=	GameObject.FindGameObjectWithTag("rail");
			if(rail!=null&&rail.transform.childCount==0)rail.GetComponent<TrainSpawnerScript>().spawnTrain();
		}
	}

	//called from boss ep1 to control the desert moving pices
	public void setYSpeed(float speed)
	{
		Y_SPEED = speed;
	}

	public void setTotalEnviromentPatch(int pEnvPatchesCount)
	{
		envPatchesCount = pEnvPatchesCount;
	}
}
