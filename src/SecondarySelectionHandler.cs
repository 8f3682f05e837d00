/*
 * Drives the arsenal screen for secondary weapons. Selecting a type previews it on the plane,
 * using the two cannons or the wingmen, and shows buy or select controls from the saved purchase
 * state. `BuyWeapon` charges the price stored in `WeaponsDetail`, or slides in the in-app screen
 * when cash is short.
 */
using UnityEngine;
using System;
using System.Collections;

public class SecondarySelectionHandler : MonoBehaviour {
	public GameObject camera;
	public tk2dSprite[] buttons;
	public tk2dSprite plane;
	public GameObject wingmen;
	public TextMesh selectText;
	public TextMesh PriceText;
	public GameObject Buy;
	public GameObject selectedIcon;
	public SecondaryCannon sc1, sc2;
	public ArsenalHandler arsenalHAndler;
	public GameObject inAppScreen;
	public Vector3 inAppScreenLocalPostion;
	/// <summary>
	/// Each row holds a description and a price as a string. Rows are indexed by the weapon type's
	/// integer value minus one, so a type whose value is 1 reads row 0, priced "500".
	/// </summary>
	public static string[,] WeaponsDetail ={
											
											 {"An ideal sidekick for battling enemies","500"},
												{"Track and shoot enemies not in line"+Environment.NewLine+"of sight","7000"},
												{"Reinforced set of rockets to give"+Environment.NewLine+"enemies a tough battle","1250"},
												{"A laser beam tracking enemies all "+Environment.NewLine+"around","20000"},
												{"Ultimate solution to fire power.","17000"},
												{"High power focused laser beam to"+Environment.NewLine+"pierce through enemy armours","100000"},
												{"Blow away all enemies visible. Damages"+Environment.NewLine+"boss slighty","1000"},
												{"Protect yourself with some extra life","50"},
												{"Couple of Sidekicks to boost your"+Environment.NewLine+ " firepower","1500"},
												{"Ultimate solution to fire power."+Environment.NewLine+"One hit and your enemy is wiped away!","30000"},
												{"Ultimate solution to fire power."+Environment.NewLine+"One hit and your enemy is wiped away!","50000"},
												{"Covert Enemy bullets to coins","1200"},
												{"Covert Enemy bullets to coins","13500"},
												{"Covert Enemy bullets to coins","35000"},
												{"Covert Enemy bullets to coins","75000"},
												{"Covert Enemy bullets to coins","50000"},
												{"Covert Enemy bullets to coins","75"},
												{"Covert Enemy bullets to coins","3500"},
												{"Covert Enemy bullets to coins","75"},
												{"Covert Enemy bullets to coins","75"}
		};
	

	public void EnableWeapons(Constant.Player_Secondary_Weapon_Type secondaryType) {


		// Wingmen replace both cannons, so any laser objects are recycled and both cannons are set
		// to None and turned off.
		if (secondaryType == Constant.Player_Secondary_Weapon_Type.Wingmen) 
		{

			if(sc1.laserInstace != null)
				sc1.laserInstace.Recycle();

			if(sc2.laserInstace != null)
				sc2.laserInstace.Recycle();

			sc1.mWeaponType=sc2.mWeaponType=Constant.Player_Secondary_Weapon_Type.None;
			sc1.triggerOff();
			sc2.triggerOff();
			wingmen.SetActive (true);
			wingmen.GetComponent<WingMen>().Enable();
		} 
		else 
		{

			// A twin laser keeps the existing laser instances; every other type recycles them
			// first.
			if (secondaryType!=Constant.Player_Secondary_Weapon_Type.TwinLaser)
			{
				if(sc1.laserInstace != null)
					sc1.laserInstace.Recycle();
				
				if(sc2.laserInstace != null)
					sc2.laserInstace.Recycle();

			}

			// These laser types fire from `sc1` alone, moved to x = 5; every other type uses both
			// cannons, with `sc1` at x = -26.
			if (secondaryType== Constant.Player_Secondary_Weapon_Type.Lazer  || secondaryType== Constant.Player_Secondary_Weapon_Type.LaserBurst)
			{
									sc2.mWeaponType= Constant.Player_Secondary_Weapon_Type.None;
									sc2.triggerOff();
									sc1.transform.localPosition=new Vector3(5f,-10.9f,10f);
			}
			else
			{

				sc2.enableSecondaryWeapon (secondaryType);
				sc1.transform.localPosition=new Vector3(-26f,-10.9f,10f);
			}
			sc1.enableSecondaryWeapon (secondaryType);
			wingmen.SetActive (false);
			wingmen.GetComponent<WingMen>().Disable();
		}

	

	}
	public void EnableCamera()
	{

	StartCoroutine(enableAfterDelay());
	
	}

	/// <summary>
	/// Turns the camera back on one second after `EnableCamera` is called.
	/// </summary>
	IEnumerator enableAfterDelay()
	{
		
		yield return new WaitForSeconds(1f);
		camera.SetActive (true);
		
		
	}

	
	public void resetAllSpritesColor()
	{
		foreach(tk2dSprite img in buttons)
		{
			img.color = Color.white;
		}
	}
	public void setPlaneSecondary(Constant.Player_Secondary_Weapon_Type secondaryType)
	{
		// The static selection is stored before the preview, so other code reading it sees the
		// type being shown.
		ArsenalHandler.selectedSecondaryType = secondaryType;

		EnableWeapons (secondaryType);

		if (PreferenceManager.GetWeaponBought (secondaryType) > 0) 
		{
			selectText.gameObject.SetActive(true);
			Buy.SetActive(false);

			// The selected icon appears only when the saved selection matches this type.
			if(PreferenceManager.GetSelectedWeapon()==(int)secondaryType)
				selectedIcon.SetActive(true);
			else
				selectedIcon.SetActive(false);
		} 
		else 
		{

			Buy.SetActive(true);
			// Unbought weapons show the price from column 1 of their table row.
			PriceText.text=WeaponsDetail[Convert.ToInt32(secondaryType)-1,1];
			selectText.gameObject.SetActive(false);
			selectedIcon.SetActive(false);
		}
	}
	/// <summary>
	/// Deactivates the plane for one frame and then reactivates it.
	/// </summary>
	IEnumerator resetPlane()
	{
		plane.gameObject.SetActive (false);
		yield return null;
		plane.gameObject.SetActive (true);
	}

	public void BuyWeapon(Constant.Player_Secondary_Weapon_Type weapon)
	{
		// The price string is parsed with `Convert.ToInt32` for both the check and the deduction,
		// so a non-numeric entry would throw here.
		if(PreferenceManager.GetCash()>=Convert.ToInt32(WeaponsDetail[Convert.ToInt32(weapon)-1,1]))
		{
			PreferenceManager.addCash(-Convert.ToInt32(WeaponsDetail[Convert.ToInt32(weapon)-1,1]));
			// A bought count of 1 is what `setPlaneSecondary` later reads as owned.
			PreferenceManager.SetWeaponBought (weapon, 1);
			Buy.SetActive(false);
			selectText.gameObject.SetActive(true);
		}
		else
		{
			// Short on cash: the in-app screen is brought in and the camera is turned off.
			bringInAppScreen();
			camera.SetActive(false);
			
		}

	}

	

	void bringInAppScreen()
	{
		// The screen starts 500 units left of its rest position and eases back over 0.5 s,
		// overshooting slightly with easeOutBack.
		inAppScreen.transform.localPosition = new Vector3(inAppScreenLocalPostion.x - 500,inAppScreenLocalPostion.y,inAppScreenLocalPostion.z);
		inAppScreen.SetActive(true);
		LeanTween.moveLocal(inAppScreen,inAppScreenLocalPostion,.5f).setEase(LeanTweenType.easeOutBack);
	}
}
