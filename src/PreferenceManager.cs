using UnityEngine;

/// <summary>
/// Saved arsenal data (secondary weapons, planes, Facebook like) in PlayerPrefs; cash and coins
/// are PlayerPreferenceManager's cash and gold, so the top bar sees every change.
/// </summary>
public class PreferenceManager
{
    public static int GetCash()
    {
        return PlayerPreferenceManager.GetCash();
    }

    public static void addCash(int delta)
    {
        PlayerPreferenceManager.AddCash(delta);
    }

    public static void addCoins(int delta)
    {
        PlayerPreferenceManager.AddGold(delta);
    }

    public static bool GetHasLikedFB()
    {
        return PlayerPrefs.GetInt("LikedFB", 0) == 1;
    }

    public static void SetHasLikedFB()
    {
        PlayerPrefs.SetInt("LikedFB", 1);
    }

    public static int GetSelectedWeapon()
    {
        return PlayerPrefs.GetInt("SelectedWeapon", (int)Constant.Player_Secondary_Weapon_Type.None);
    }

    public static void SetSelectedWeapon(Constant.Player_Secondary_Weapon_Type weapon)
    {
        PlayerPrefs.SetInt("SelectedWeapon", (int)weapon);
    }

    public static int GetWeaponBought(Constant.Player_Secondary_Weapon_Type weapon)
    {
        return PlayerPrefs.GetInt("WeaponBought" + weapon, 0);
    }

    public static void SetWeaponBought(Constant.Player_Secondary_Weapon_Type weapon, int value)
    {
        PlayerPrefs.SetInt("WeaponBought" + weapon, value);
    }

    public static void setPlaneUnlockStatus(Constant.PlayerPlane plane)
    {
        PlayerPrefs.SetInt("PlaneUnlocked" + plane, 1);
    }

    /// <summary>
    /// True once every helicopter and every secondary weapon is owned.
    /// </summary>
    public static bool AllBoughtAndUpgraded()
    {
        if(!StoreUIManager.AllHelisBought())
            return false;
        foreach(Constant.Player_Secondary_Weapon_Type weapon in System.Enum.GetValues(typeof(Constant.Player_Secondary_Weapon_Type)))
        {
            if(weapon != Constant.Player_Secondary_Weapon_Type.None && GetWeaponBought(weapon) <= 0)
                return false;
        }
        return true;
    }
}
