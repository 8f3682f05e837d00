/*
 * Wraps PlayerPrefs keys in static getters and setters, and every read passes a default, so a new
 * player starts at level 1 with no cash, gold or XP, on the LittleBird. AddCash, AddGold and
 * IncrementCurrentLevel read the stored value, add to it and write it back, then raise their event
 * with the new total. XP never turns into levels here; it only feeds the level-bar fraction.
 */
using UnityEngine;
using System;

/// <summary>
/// The player's saved data (money, level, XP, helicopters, loadout, tutorial flags), kept in
/// PlayerPrefs only. Money and level changes are raised as events for the top bar.
/// </summary>
public class PlayerPreferenceManager
{
    /// <summary>
    /// Raised only when something has subscribed, after the value is written, and it carries the
    /// stored total rather than the delta.
    /// </summary>
    public static event Action<int> OnCashValueChanged;
    public static event Action<int> OnCoinValueChanged;
    public static event Action<int> OnLevelValueChanged;
    /// <summary>
    /// Carries the level-bar fraction from GetPercentageLevelUpBar, not an XP count.
    /// </summary>
    public static event Action<float> OnXPChanged;

    /// <summary>
    /// XP needed to fill the level bar is 100 per level: 100 at level 1, 200 at level 2.
    /// </summary>
    private const int XP_PER_LEVEL = 100;

    public static bool GetIsFirstLaunch()
    {
        // Defaults to 1, so a player for whom SetIsFirstLaunch(false) was never called still
        // counts as on first launch.
        return PlayerPrefs.GetInt("FirstLaunch", 1) == 1;
    }

    public static void SetIsFirstLaunch(bool firstLaunch)
    {
        PlayerPrefs.SetInt("FirstLaunch", firstLaunch ? 1 : 0);
    }

    public static bool GetHasBeenThroughGamePlayTutorial()
    {
        return PlayerPrefs.GetInt("GamePlayTutorial", 0) == 1;
    }

    public static void SetHasBeenThroughGamePlayTutorial()
    {
        PlayerPrefs.SetInt("GamePlayTutorial", 1);
    }

    public static bool GetHasBeenThroughWorkshopTutorial()
    {
        return PlayerPrefs.GetInt("WorkshopTutorial", 0) == 1;
    }

    public static int GetCash()
    {
        return PlayerPrefs.GetInt("Cash", 0);
    }

    public static void AddCash(int delta)
    {
        PlayerPrefs.SetInt("Cash", GetCash() + delta);
        if(OnCashValueChanged != null)
            OnCashValueChanged(GetCash());
    }

    public static int GetGold()
    {
        return PlayerPrefs.GetInt("Gold", 0);
    }

    public static void AddGold(int delta)
    {
        PlayerPrefs.SetInt("Gold", GetGold() + delta);
        if(OnCoinValueChanged != null)
            OnCoinValueChanged(GetGold());
    }

    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("Level", 1);
    }

    public static int Getlevel()
    {
        // Gives the same value as GetCurrentLevel under another name.
        return GetCurrentLevel();
    }

    public static void IncrementCurrentLevel(int by)
    {
        PlayerPrefs.SetInt("Level", GetCurrentLevel() + by);
        if(OnLevelValueChanged != null)
            OnLevelValueChanged(GetCurrentLevel());
    }

    public static float GetPercentageLevelUpBar()
    {
        // Example: 150 XP at level 2 gives 150 / 200 = 0.75. The float cast avoids integer
        // division, which would give 0, and nothing caps the result at 1.
        return PlayerPrefs.GetInt("XP", 0) / (float)(XP_PER_LEVEL * GetCurrentLevel());
    }

    public static void AddXP(int delta)
    {
        PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP", 0) + delta);
        if(OnXPChanged != null)
            OnXPChanged(GetPercentageLevelUpBar());
    }

    public static void ResetCurrentXP()
    {
        PlayerPrefs.SetInt("XP", 0);
        if(OnXPChanged != null)
            OnXPChanged(GetPercentageLevelUpBar());
    }

    public static bool GetHasAwardedGold(int level)
    {
        // Keeps one flag per level, keyed by the level number, so level 3 uses "AwardedGold3".
        return PlayerPrefs.GetInt("AwardedGold" + level, 0) == 1;
    }

    public static void SetHasAwardedGold(int level, bool awarded)
    {
        PlayerPrefs.SetInt("AwardedGold" + level, awarded ? 1 : 0);
    }

    public static StoreUIManager.StoreHeliType GetSelectedHelicopter()
    {
        return (StoreUIManager.StoreHeliType)PlayerPrefs.GetInt("SelectedHeli", (int)StoreUIManager.StoreHeliType.LITTLEBIRD);
    }

    public static void SetSelectedHelicopter(StoreUIManager.StoreHeliType heli)
    {
        PlayerPrefs.SetInt("SelectedHeli", (int)heli);
    }

    public static bool IsHeliBought(StoreUIManager.StoreHeliType heli)
    {
        // The key holds the enum member's name, as in "HeliBoughtHIND", so renaming a member loses
        // its saved purchase.
        return PlayerPrefs.GetInt("HeliBought" + heli, 0) == 1;
    }

    public static void SetHeliBought(StoreUIManager.StoreHeliType heli)
    {
        PlayerPrefs.SetInt("HeliBought" + heli, 1);
    }

    public static WorkshopUIManager.RocketType GetSelectedRocket()
    {
        return (WorkshopUIManager.RocketType)PlayerPrefs.GetInt("SelectedRocket", 0);
    }

    public static WorkshopUIManager.BombType GetSelectedBomb()
    {
        return (WorkshopUIManager.BombType)PlayerPrefs.GetInt("SelectedBomb", 0);
    }

    public static WorkshopUIManager.ExtraSlot GetExtraSlot(WorkshopUIManager.SlotType slot)
    {
        // Keyed by slot name, as in "ExtraSlotSLOT2"; a slot that was never written reads as NONE.
        return (WorkshopUIManager.ExtraSlot)PlayerPrefs.GetInt("ExtraSlot" + slot, (int)WorkshopUIManager.ExtraSlot.NONE);
    }

    /// <summary>
    /// Empties the extra slots the selected helicopter does not have (Apache 4, Hind and Kawasaki
    /// 2, LittleBird none), so only mountable weapons stay in the loadout.
    /// </summary>
    public static void SelectAppropriateCannon()
    {
        // Any helicopter type not listed in the switch, LittleBird included, keeps 0 slots.
        int slots = 0;
        switch(GetSelectedHelicopter())
        {
        case StoreUIManager.StoreHeliType.APACHE:
            slots = 4;
            break;
        case StoreUIManager.StoreHeliType.HIND:
        case StoreUIManager.StoreHeliType.KAWASAKI:
            slots = 2;
            break;
        }
        // Clears the slots from index slots up to 3: HIND (2) empties SLOT3 and SLOT4, and APACHE
        // (4) skips the loop.
        for(int i = slots; i < 4; i++)
        {
            // Casting i to SlotType rebuilds the name-based key that GetExtraSlot reads, so
            // SlotType must keep these four names in this order.
            PlayerPrefs.SetInt("ExtraSlot" + (WorkshopUIManager.SlotType)i, (int)WorkshopUIManager.ExtraSlot.NONE);
        }
    }
}
