/*
 * Runs a helicopter store screen. The constructor builds a fixed table of health, strafing,
 * cannon, rocket pods, extra slots, gold price and required level for each helicopter type.
 * SelectHeli is the central refresh: it records the chosen type, shows its model and highlight,
 * fills the stat text and decides whether the buy button, the select button or a level message is
 * visible. OnAppear restores the saved choice through SelectHeli, Buy spends gold and calls
 * SelectHeli again, and Select saves the choice and returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class StoreUIManager : UIManagerComponent {
	/// <summary>
	/// Format template whose {0} is filled with the required level in SelectHeli, e.g. the Apache's
	/// level 10 gives "MUST BE AT LEVEL 10 OR ABOVE".
	/// </summary>
	public const string LEVEL_PROBLEM="MUST BE AT LEVEL {0} OR ABOVE";
	public const string Gold_PROBLEM="NOT ENOUGH GOLD";
	
	public UIManager _UIManager;
	public WorkshopUIManager _WorkshopUIManager;
	
	public TextMesh HealthValue;
	
	public TextMesh Strafing;
	
	public TextMesh Cannon;
	
	public TextMesh RocketPods;
	
	public TextMesh ExtraSlots;
	
	public TextMesh Price;
	
	public GameObject BuyButton;
	
	/// <summary>
	/// The objects ending in 0 are the unselected look of each type and those ending in 1 the
	/// selected look; HighLight shows exactly one of each pair.
	/// </summary>
	public GameObject Apache0;
	public GameObject Hind0;
	public GameObject Kawasake0;
	public GameObject Littlebird0;
	
	public GameObject Apache1;
	public GameObject Hind1;
	public GameObject Kawasake1;
	public GameObject littlebird1;
	
	public GameObject SpecPanel;
	public GameObject SelectButton;

	public TextMesh ProblemStatement;
	
	/// <summary>
	/// Model objects, of which ShowHeli leaves only the one matching SelectedHeli active.
	/// </summary>
	public GameObject Apache;
	public GameObject Hind;
	public GameObject LittleBird;
	public GameObject Kawasaki;
	
	public enum StoreHeliType
	{
		LITTLEBIRD,
		KAWASAKI,
		HIND,
		APACHE,
		NONE
	}
	
	
	/// <summary>
	/// Shared selection read by ShowHeli, HighLight, UpdateAttributes and Buy; NONE has no entry in
	/// the attribute table, so it must be replaced by one of the four real types before any lookup
	/// runs.
	/// </summary>
	public StoreHeliType SelectedHeli = StoreHeliType.NONE;
	
	/// <summary>
	/// Filled once in the constructor and only read afterwards.
	/// </summary>
	private IDictionary<StoreHeliType,HeliAttributes> HeliAttributeDictionary;
	
	public StoreUIManager():base(){
		
		var lookup=new Dictionary<StoreHeliType,HeliAttributes>();
		// LEVEL is the minimum player level needed to buy and PRICE is in gold; the LITTLEBIRD
		// entry costs 0 at level 0, so UpdateAttributes shows its price as "N/A".
		lookup.Add(StoreHeliType.APACHE,new HeliAttributes{ 
			HEALTH=7000,
			STRAFING="Fast",
			CANNON=1,
			ROCKET_PODS=2,
			EXTRA_SLOTS=4,
			PRICE=750,
			LEVEL=10
		});
		
		lookup.Add(StoreHeliType.HIND,new HeliAttributes
		{
			HEALTH=5000,
			STRAFING="Medium",
			CANNON=1,
			ROCKET_PODS=4,
			EXTRA_SLOTS=2,
			PRICE=500,
			LEVEL=6
		});
		
		lookup.Add(StoreHeliType.KAWASAKI,new HeliAttributes
		{
			HEALTH=2000,
			STRAFING="Fast",
			CANNON=1,
			ROCKET_PODS=2,
			EXTRA_SLOTS=2,
			PRICE=100,
			LEVEL=3
		});
		
		lookup.Add(StoreHeliType.LITTLEBIRD,new HeliAttributes
		{
			HEALTH=1000,
			STRAFING="Slow",
			CANNON=1,
			ROCKET_PODS=2,
			EXTRA_SLOTS=0,
			PRICE=0,
			LEVEL=0
		});

		HeliAttributeDictionary = lookup;
		
	}
	public override void OnAppear()
	{
		base.OnAppear();
		// SelectHeli both sets the field and redraws, so the saved choice drives the whole screen
		// state.
		SelectedHeli= PlayerPreferenceManager.GetSelectedHelicopter();
		SelectHeli(SelectedHeli);
	}
	
	public override void OnDisappear()
	{
		base.OnDisappear();
	}
	
	public void SelectHeli(StoreHeliType type)
	{
		// Assigned first because ShowHeli, HighLight and UpdateAttributes read this field, not the
		// parameter.
		SelectedHeli=type;
		_WorkshopUIManager.HeliView(type);
		
		SpecPanel.GetComponent<AppearDisappearScript>().Appear();
		ShowHeli();
		HighLight();
		UpdateAttributes();
		var gold= PlayerPreferenceManager.GetGold();
		var attribute=HeliAttributeDictionary[SelectedHeli];
		
		// Checks in priority order: owned shows only Select; a level too low shows only the
		// message, e.g. the Hind at level 5 gives 6 > 5 and "MUST BE AT LEVEL 6 OR ABOVE";
		// otherwise Buy is shown whether or not gold suffices, because Buy handles a shortfall
		// itself.
		if(PlayerPreferenceManager.IsHeliBought(SelectedHeli))
		{
			BuyButton.SetActive(false);
			ProblemStatement.gameObject.SetActive(false);
			SelectButton.SetActive(true);
		}
		else if(attribute.LEVEL>PlayerPreferenceManager.Getlevel()){
			ProblemStatement.text = string.Format(LEVEL_PROBLEM,attribute.LEVEL);
			BuyButton.SetActive(false);
			ProblemStatement.gameObject.SetActive(true);
			SelectButton.SetActive(false);
		}
		else if(attribute.PRICE>gold)
		{
			BuyButton.SetActive(true);
			ProblemStatement.gameObject.SetActive(false);
			SelectButton.SetActive(false);
		}
		else{
			BuyButton.SetActive(true);
			ProblemStatement.gameObject.SetActive(false);
			SelectButton.SetActive(false);
		}
		// Adds the type name to the MainGameFlow event trail.
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,type.ToString());
	}
	
	public void Select()
	{
		Debug.Log("Select yo");
		// The choice is stored before the cannon is picked and the menu is left.
		PlayerPreferenceManager.SetSelectedHelicopter(SelectedHeli);
		PlayerPreferenceManager.SelectAppropriateCannon();
		_UIManager.GotoMainMenu();
	}
	
	public void ShowHeli()
	{
		// All four are hidden first so at most one remains; NONE leaves all hidden.
		Apache.SetActive(false);
		Hind.SetActive(false);
		LittleBird.SetActive(false);
		Kawasaki.SetActive(false);
		switch(SelectedHeli)
		{
			case StoreHeliType.APACHE:
				Apache.SetActive(true);
				break;
			
			case StoreHeliType.HIND:
				Hind.SetActive(true);
				break;
			
			case StoreHeliType.KAWASAKI:
				Kawasaki.SetActive(true);
				break;
			
			case StoreHeliType.LITTLEBIRD:
				LittleBird.SetActive(true);
				break;
			
			default:
				break;
					
		}
	}
	
	public bool IsAlreadyPurchased()
	{
		return false;
	}
	
	public void UpdateAttributes()
	{
		var attrib=HeliAttributeDictionary[SelectedHeli];
		
		
		HealthValue.text = attrib.HEALTH.ToString();
		Cannon.text=attrib.CANNON.ToString();
		ExtraSlots.text= attrib.EXTRA_SLOTS.ToString();
		// A price of zero or less is shown as "N/A" instead of a number.
		if(attrib.PRICE>0){
			Price.text=attrib.PRICE.ToString();
		} else {
			Price.text="N/A";
		}
		RocketPods.text=attrib.ROCKET_PODS.ToString();
		Strafing.text=attrib.STRAFING.ToString();
	}
	
	public void Buy()
	{
		var attrib=HeliAttributeDictionary[SelectedHeli];

		// When short, a currency purchase opens for exactly the shortfall, e.g. price 500 with 320
		// gold asks for 180 gold, and nothing is bought.
		if(attrib.PRICE>PlayerPreferenceManager.GetGold()){
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			InAppHandler.PurchaseCurrency(attrib.PRICE-PlayerPreferenceManager.GetGold(),InAppHandler.Currency.GOLD);
			return;

		}

		// Spends gold by adding the negated price.
		PlayerPreferenceManager.AddGold(-1*attrib.PRICE);
		PlayerPreferenceManager.SetHeliBought(SelectedHeli);
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Success");
		// Ownership is recorded just above, so buying the last missing type unlocks this
		// achievement at once.
		if(PlayerPreferenceManager.IsHeliBought(StoreHeliType.LITTLEBIRD)
		&& PlayerPreferenceManager.IsHeliBought(StoreHeliType.HIND)
		&& PlayerPreferenceManager.IsHeliBought(StoreHeliType.KAWASAKI)
		&& PlayerPreferenceManager.IsHeliBought(StoreHeliType.APACHE))
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BUY_ALL_HELI");
		}
		
		// Rerun so the now owned type switches to the Select button.
		SelectHeli(SelectedHeli);
		
		if(PreferenceManager.AllBoughtAndUpgraded())
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_ALL_HELI_FULL_UPGRADE");
		}
	}
	
	public void HighLight()
	{
		// Every pair is reset to its unselected look before the selected one is switched.
		Apache0.SetActive(true);
		Apache1.SetActive(false);
		Hind0.SetActive(true);
		Hind1.SetActive(false);
		Kawasake0.SetActive(true);
		Kawasake1.SetActive(false);

		Littlebird0.SetActive(true);
		littlebird1.SetActive(false);
		switch(SelectedHeli)
		{
		case StoreHeliType.APACHE:
			Apache0.SetActive(false);
			Apache1.SetActive(true);
			break;
		case StoreHeliType.KAWASAKI:
			Kawasake0.SetActive(false);
			Kawasake1.SetActive(true);
			break;
		case StoreHeliType.HIND:
			Hind0.SetActive(false);
			Hind1.SetActive(true);
			break;
		case StoreHeliType.LITTLEBIRD:
			Littlebird0.SetActive(false);
			littlebird1.SetActive(true);
			break;
		default:
			break;
						
		}
	}
	
	/// <summary>
	/// Static and reads only stored ownership, so it needs no store instance.
	/// </summary>
	public static bool AllHelisBought()
	{
		if(PlayerPreferenceManager.IsHeliBought(StoreHeliType.LITTLEBIRD)
		&& PlayerPreferenceManager.IsHeliBought(StoreHeliType.KAWASAKI)
		&& PlayerPreferenceManager.IsHeliBought(StoreHeliType.HIND)
		&& PlayerPreferenceManager.IsHeliBought(StoreHeliType.APACHE))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Plain data holder for one row of the attribute table.
	/// </summary>
	private class HeliAttributes{
		
		public int HEALTH{get;set;}
		public string STRAFING{get;set;}
		public int CANNON{get;set;}
		public int ROCKET_PODS{get;set;}
		public int EXTRA_SLOTS{get;set;}
		public int PRICE{get;set;}
		public int LEVEL{get;set;}
		
	}
	
	
	
}
