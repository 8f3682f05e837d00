/*
 * Runs a first-play tutorial as a chain of stages: move the joystick, line up with two air enemies
 * and destroy them with rockets, destroy ground enemies with bombs, then show the win screen.
 * GoThroughTutorial is the dispatcher: each stage's coroutine sets its HasBeenThrough flag and
 * calls back into it, and the flags pick the next stage. The HUD is hidden, and only the control
 * being taught is re-enabled and pulsed with LeanTween. A Cannon reload event briefly swaps refill
 * text into the air-enemy stage's prompt.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class GamePlayTutorialManager : MonoBehaviour {

	public ParallaxControllerRotating TutorialLevel;
	public EnemySpawnHandler TutorialSpawner;
	public GameObject RocketButton;
	public GameObject BombButton;
	public GameObject JoyStick;
	public GameObject HealthShieldStatusBar;
	public GameObject PauseButton;
	public GameObject Score;
	public EnemySpawnHandler _EnemySpawnHandler;
	public GameObject _PlayerObject;
	public GameObject TutorialBox;
	public TextMesh TutorialStatement;
	public GameObject TutorialCompleteNextButtonEnforcer;
	public EnemyObjectPoolScript TutorialEnemyPrefab;
	public UIManager _UIManager;
	public GameObject NextButton;
	private GameObject[] TutorialAirEnemies;
	public Cannon fireCannon;
	/// <summary>
	/// Pulse settings for highlighted controls: scale to 1.1 times the current size and back, with
	/// each half lasting 0.5 seconds.
	/// </summary>
	private float AnimationScale = 1.1f;
	private float AnimationSpeed = 0.5f;

	/// <summary>
	/// Minimum spread, in world x units, between the leftmost and rightmost player positions seen
	/// before the joystick stage completes.
	/// </summary>
	private float JoyStickHorizontalMovementTestDistance = 300f;
	private float JoyStickVerticalMovementTestDistance = 200f;
	/// <summary>
	/// True for three seconds after CheckRefill starts; while it is set, CheckIfInlineWithEnemies
	/// replaces the prompt with RefillText every frame.
	/// </summary>
	private bool EnforceRefillText;
	private string RefillText = "Rocket Pods heat up\n& take time to \ncool down\nand reused";

	public bool HasBeenThroughGamePlayTutorial{get;set;}
	public bool HasBeenThroughJoyStickTutorial{get;set;}
	public bool HasBeenThroughMissleTutorial { get; set; } 
	public bool HasBeenThroughBombTutorial { get; set; }
	public bool IsComingFromTutorial { get; set; }
	public bool HasBeenThroughRefillTutorial { get; set; }

	/// <summary>
	/// Only the stored overall flag is loaded; the stage flags always start false, so an unfinished
	/// tutorial starts again at the joystick stage.
	/// </summary>
	void Start () 
	{
		HasBeenThroughGamePlayTutorial = Constant.CachedHasBeenThroughGameplayTutorial;

		HasBeenThroughJoyStickTutorial = false;
		HasBeenThroughMissleTutorial = false;
		HasBeenThroughBombTutorial = false;
		IsComingFromTutorial = false;
		if(!HasBeenThroughGamePlayTutorial)
		{
			TutorialLevel.gameObject.SetActive(true);
			GoThroughTutorial();
		}
	}
	
	void Update () {
	}


	/// <summary>
	/// The stage flags are set only in order, so at most one branch matches per call; e.g. with the
	/// joystick and missile flags true and the bomb flag false, only the bomb stage starts. The
	/// bomb count is reset for the tutorial on every call.
	/// </summary>
	public void GoThroughTutorial()
	{
		_PlayerObject.GetComponent<PlayerEntity>().SetBombCountForTutorial();
		if (!HasBeenThroughJoyStickTutorial) 
		{
			HideHUD();
			EnforceJoyStick();
		}
		if (HasBeenThroughJoyStickTutorial && !HasBeenThroughMissleTutorial) 
		{
			HideHUD();
			EnforceTrackEnemyTutorial();
		}
		if (HasBeenThroughMissleTutorial && !HasBeenThroughBombTutorial) 
		{
			HideHUD();
			EnforceBombButon();
		}
		// Final stage: stores completion, opens the win screen with the tutorial rewards and
		// pulses the Next button until the player leaves.
		if (HasBeenThroughBombTutorial) 
		{
			GAEventLogger.AppendAndLogEvent (ref GAEventLogger.TutorialFlow, "BombDrop", "Splash");
			IsComingFromTutorial = true;
			PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial();
			_UIManager.GotoFailComplete(RewardSystem.GetInstance().GetMissionScore(true), 0, 0, 0, RewardSystem.GetInstance().GetXPReward(true), RewardSystem.GetInstance().GetGoldReward(true), RewardSystem.GetInstance().GetCashReward(true), FailCompleteUIManager.WinFailContext.WIN);
			TutorialCompleteNextButtonEnforcer.SetActive(true);

			LeanTween.scale(NextButton, NextButton.transform.localScale*AnimationScale, AnimationSpeed).setLoopPingPong();
		}
	}

	public void HideHUD()
	{
		RocketButton.SetActive(false);
		BombButton.SetActive(false);
		JoyStick.SetActive(false);
		PauseButton.SetActive(false);
	}

	public void EnforceJoyStick()
	{
		JoyStick.SetActive(true);
		LeanTween.scale(JoyStick, JoyStick.transform.localScale*AnimationScale, AnimationSpeed).setLoopPingPong();
		StartCoroutine(VerifyJoyStickTest());
	}

	public void EnforceRocketButton()
	{
		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.TutorialFlow, "JoyStick", "Splash", "JoyStick");
		RocketButton.SetActive(true);
		LeanTween.scale(RocketButton, RocketButton.transform.localScale*AnimationScale, AnimationSpeed).setLoopPingPong();
		StartCoroutine(VerifyRocketButton());
	}
	
	public void EnforceBombButon()
	{
		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.TutorialFlow, "FireButton", "Splash");
		JoyStick.SetActive(true);
		BombButton.SetActive(true);
		LeanTween.scale(BombButton, BombButton.transform.localScale*AnimationScale, AnimationSpeed).setLoopPingPong();
		StartCoroutine(VerifyBombButton());
	}

	/// <summary>
	/// Needs TutorialAirEnemies set by EnforceTrackEnemyTutorial. It records which of the two
	/// enemies exist at the start, then polls every 0.2 s until one of them is destroyed (Unity
	/// null). The first kill hides the box and stops the rocket pulse, while
	/// CheckIfInlineWithEnemies goes on running the stage.
	/// </summary>
	IEnumerator VerifyRocketButton()
	{

		bool IfOneAlive = TutorialAirEnemies[0] != null ? true : false;
		bool IfTwoAlive = TutorialAirEnemies[1] != null ? true : false;
		while(true)
		{
			if(IfOneAlive)
			{
				if(TutorialAirEnemies[0] == null)
				{
					break;
				}
			}
			if(IfTwoAlive)
			{
				if(TutorialAirEnemies[1] == null)
				{
					break;
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		TutorialBox.SetActive(false);
		LeanTween.cancel(RocketButton);
	}

	/// <summary>
	/// Activates the ground spawner, waits 5 s before the first check, then polls every 3 s until
	/// the spawner reports the ground threat gone. It then marks the bomb stage done and calls the
	/// dispatcher, which shows the win screen.
	/// </summary>
	IEnumerator VerifyBombButton()
	{
		TutorialSpawner.gameObject.SetActive(true);
		TutorialStatement.text = "Try to drop bomb\nas close to enemies\nas possible to\ninflict damage.";
		TutorialBox.SetActive(true);
		yield return new WaitForSeconds(5f);
		while(!TutorialSpawner.IsTutorialGroundThreatEliminated())
		{
			yield return new WaitForSeconds(3f);
		}
		TutorialStatement.text = string.Empty;
		TutorialBox.SetActive(false);
		HasBeenThroughBombTutorial = true;
		GoThroughTutorial();
	}

	/// <summary>
	/// Tracks the lowest and highest player x, sampled every 0.2 s. The stage completes once the
	/// spread reaches 300; e.g. moving from x = 0 to -120 and then to 180 gives 300.
	/// </summary>
	IEnumerator VerifyJoyStickTest()
	{
		float Min, Max;
		Min = Max = _PlayerObject.transform.position.x;
		TutorialBox.SetActive(true);
		TutorialStatement.text = "Move JoyStick Left \n & Right to move \n horizontally";
		while(Mathf.Abs(Max - Min) < JoyStickHorizontalMovementTestDistance)
		{
			if(_PlayerObject.transform.position.x < Min)
			{
				Min = _PlayerObject.transform.position.x;
			}
			if(_PlayerObject.transform.position.x > Max)
			{
				Max = _PlayerObject.transform.position.x;
			}
			
			yield return new WaitForSeconds(0.2f);
		}
		TutorialBox.SetActive(false);
		HasBeenThroughJoyStickTutorial = true;
		LeanTween.cancel(JoyStick);
		GoThroughTutorial();
	}

	/// <summary>
	/// Spawns the two enemies only once, reusing them if the stage starts again. Both are placed
	/// relative to the first enemy's spawn point, 200 units to each side and 400 apart, so the
	/// player must move to line up with either one.
	/// </summary>
	void EnforceTrackEnemyTutorial()
	{
		JoyStick.SetActive(true);
		if(TutorialAirEnemies == null)
		{
			TutorialAirEnemies = _EnemySpawnHandler.SpawnTutorialEnemy(TutorialEnemyPrefab, 2);
		}
		Vector3 pos = TutorialAirEnemies[0].transform.position;
		TutorialAirEnemies[0].transform.position = new Vector3(pos.x - 200, pos.y, pos.z);
		TutorialAirEnemies[1].transform.position = new Vector3(pos.x + 200, pos.y, pos.z);
		StartCoroutine(CheckIfInlineWithEnemies());
	}

	/// <summary>
	/// Called through Cannon.OnReloading while this component is enabled; once a CheckRefill run
	/// has finished, later reloads do nothing.
	/// </summary>
	void EnforceRefillTutorial()
	{
		if (HasBeenThroughRefillTutorial)
			return;
		StartCoroutine(CheckRefill());
	}

	IEnumerator CheckRefill()
	{
		StopCoroutine("CheckIfInlineWithEnemies");
		EnforceRefillText = true;
		yield return new WaitForSeconds(3f);
		EnforceRefillText = false;
		HasBeenThroughRefillTutorial = true;
	}

	/// <summary>
	/// Runs once per frame for the air-enemy stage. A living enemy within 50 units of the player's
	/// x shows the rocket prompt, and the first enemy is checked first. The rocket-button step
	/// starts once per alignment; otherwise the approach prompt shows. The loop ends when both
	/// enemies are gone or at zero health, then it marks the missile stage done and returns to the
	/// dispatcher after 0.2 s.
	/// </summary>
	IEnumerator CheckIfInlineWithEnemies()
	{
		fireCannon.triggerOff ();
		float InlineThreshold = 50f;
		RocketButton.transform.localScale = 1f*Vector3.one;
		bool rocketButtonEnforced = false;
		while(TutorialAirEnemies[0] != null || TutorialAirEnemies[1] != null)
		{
			bool positionsAligned = false;
			if(TutorialAirEnemies[0] != null)
			{
				if(TutorialAirEnemies[0].GetComponentInChildren<EnemyScript>().CurrentHealth > 0)
				{
					// Alignment uses x only; e.g. the player at x = 30 and the enemy at x = -10
					// differ by 40, which is under 50, so they count as aligned.
					if(Mathf.Abs(_PlayerObject.transform.position.x - TutorialAirEnemies[0].transform.position.x) < InlineThreshold)
					{
						TutorialBox.SetActive(false);
						TutorialStatement.text = "Use Rocket button to\nsmoke out your\nenemies";
						TutorialBox.SetActive(true);
						if(!rocketButtonEnforced)
						{
							rocketButtonEnforced = true;
							EnforceRocketButton();
						}
						positionsAligned = true;
					}
				}
			}
			
			if(!positionsAligned && TutorialAirEnemies[1] != null )
			{
				if(TutorialAirEnemies[1].GetComponentInChildren<EnemyScript>().CurrentHealth > 0)
				{
					if(Mathf.Abs(_PlayerObject.transform.position.x - TutorialAirEnemies[1].transform.position.x) < InlineThreshold)
					{
						TutorialBox.SetActive(false);
						TutorialStatement.text = "Use Rocket button to\nsmoke out your\nenemies";
						TutorialBox.SetActive(true);
						if(!rocketButtonEnforced)
						{
							rocketButtonEnforced = true;
							EnforceRocketButton();
						}
						positionsAligned = true;
					}
				}
			}
			
			if(!positionsAligned)
			{
				TutorialStatement.text = "Get in front of\nyour enemies\nto engage";
				TutorialBox.SetActive(true);
				// Leaving alignment clears the flag and stops the button pulse at the button's
				// own size, so the rocket prompt starts again next time the player lines up.
				rocketButtonEnforced = false;
				LeanTween.cancel(RocketButton);
				RocketButton.transform.localScale = 1f*Vector3.one;
				// With neither enemy still alive, the prompt is cleared and the rocket button
				// hidden until the exit check after the frame wait.
				if(TutorialAirEnemies[1] == null || TutorialAirEnemies[1].GetComponentInChildren<EnemyScript>().CurrentHealth <= 0)
				{
					if(TutorialAirEnemies[0] == null || TutorialAirEnemies[0].GetComponentInChildren<EnemyScript>().CurrentHealth <= 0)
					{
						TutorialStatement.text = string.Empty;
						TutorialBox.SetActive(false);
						RocketButton.SetActive(false);
					}
				}
			}
			// Refill text takes the place of whichever prompt was chosen above for this frame.
			if(EnforceRefillText)
			{
				TutorialStatement.text = RefillText;
			}
			yield return new WaitForEndOfFrame();
			// Checked after the frame wait, so a kill during that frame ends the loop without
			// another pass through the prompts.
			if(TutorialAirEnemies[1] == null || TutorialAirEnemies[1].GetComponentInChildren<EnemyScript>().CurrentHealth <= 0)
			{
				if(TutorialAirEnemies[0] == null || TutorialAirEnemies[0].GetComponentInChildren<EnemyScript>().CurrentHealth <= 0)
				{
					break;
				}
			}
			
		}
		TutorialStatement.text = string.Empty;
		TutorialBox.SetActive(false);
		RocketButton.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		HasBeenThroughMissleTutorial = true;
		GoThroughTutorial();
		
		yield return null;
	}

	/// <summary>
	/// Paired with the removal in OnDisable, so a disabled manager gets no reload events.
	/// </summary>
	void OnEnable() {
		Cannon.OnReloading += EnforceRefillTutorial;
	}

	void OnDisable() {
		Cannon.OnReloading -= EnforceRefillTutorial;
	}
}
