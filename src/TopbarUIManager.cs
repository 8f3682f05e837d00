/*
 * Keeps a top bar showing level number, coins, cash, an energy bar and a level progress bar
 * matched to stored player values. Start and OnAppear both pull the current values, and while
 * enabled the bar also listens to change events from PlayerPreferenceManager. Update polls fuel
 * each frame once OnAppear has set HasAppeared. The level bar animates, and when it was set to
 * full its completion callback raises the level and resets XP.
 */
using UnityEngine;

public class TopbarUIManager : UIManagerComponent {
	
	public TextMesh Level;
	
	public TextMesh Coin;
	
	public TextMesh Cash;
	
	public GameObject LevelBar;
	
	public GameObject EnergyBar;

	public bool HasAppeared=false;
	
	float LevelBarPercentage;
	// Use this for initialization
	void Start () {
		SetEnergyBar(FuelManager.FuelPercentage);
		SetLevelBar(PlayerPreferenceManager.GetPercentageLevelUpBar());
		SetlevelNumber(PlayerPreferenceManager.GetCurrentLevel());
		SetCash(PlayerPreferenceManager.GetCash());
		SetCoin(PlayerPreferenceManager.GetGold());
	}
	
	// Update is called once per frame
	void Update () {
		// Fuel is polled only after the first OnAppear; OnDisappear does not clear the flag.
		if(!HasAppeared){
			return;
		}
		SetEnergyBar(FuelManager.FuelPercentage);
	}
	
	public override void OnAppear ()
	{
		base.OnAppear ();
		SetEnergyBar(FuelManager.FuelPercentage);
		SetLevelBar(PlayerPreferenceManager.GetPercentageLevelUpBar());
		SetlevelNumber(PlayerPreferenceManager.GetCurrentLevel());
		SetCash(PlayerPreferenceManager.GetCash());
		SetCoin(PlayerPreferenceManager.GetGold());
		HasAppeared=true;
	}
	
	
	public override void OnDisappear ()
	{
		base.OnDisappear ();
	}
	
	/// <summary>
	/// The fraction is used directly as x scale, so 0.5 draws a half bar.
	/// </summary>
	void SetEnergyBar(float percent)
	{
		var scale=EnergyBar.transform.localScale;
		scale.x=percent;
		EnergyBar.transform.localScale = scale;
	}
	
	void SetLevelBar(float percent)
	{
		// Clamped so the bar never grows past full; the value is kept for the completion callback.
		if(percent>=1){
			percent=1f;
		}
		LevelBarPercentage=percent;
		// Cancelling first leaves one running tween, so its callback sees the latest value;
		// estimated time keeps it running apart from Time.timeScale.
		LeanTween.cancel(LevelBar);
		LeanTween.scaleX(LevelBar,percent,0.5f).setOnComplete(OnLevelUpBarCompletion).setUseEstimatedTime(true);
	}


	public void OnLevelUpBarCompletion(){
		// An XP change reporting 1.2 is clamped to 1 and raises the level by one.
		if(LevelBarPercentage>=1f){
			PlayerPreferenceManager.IncrementCurrentLevel(1);
			PlayerPreferenceManager.ResetCurrentXP();
		}

	}

	void OnEnable()
	{
		// Paired with OnDisable so a disabled bar gets no updates.
		PlayerPreferenceManager.OnCashValueChanged+= SetCash;
		PlayerPreferenceManager.OnCoinValueChanged += SetCoin;
		PlayerPreferenceManager.OnLevelValueChanged += SetlevelNumber;
		PlayerPreferenceManager.OnXPChanged += SetLevelBar;
	}

	void OnDisable()
	{
		PlayerPreferenceManager.OnCashValueChanged-= SetCash;
		PlayerPreferenceManager.OnCoinValueChanged -= SetCoin;
		PlayerPreferenceManager.OnLevelValueChanged -= SetlevelNumber;
		PlayerPreferenceManager.OnXPChanged -= SetLevelBar;
	}
	
	void SetlevelNumber(int num)
	{
		Level.text=num.ToString();
	}
	
	void SetCoin(int num)
	{
		Coin.text=num.ToString();
	}
	
	void SetCash(int num)
	{
		Cash.text=num.ToString();
	}
}
