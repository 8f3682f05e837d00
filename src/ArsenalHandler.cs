using UnityEngine;

/// <summary>
/// The Arsenal screen; holds the secondary weapon being previewed there, and stores it as the
/// selected weapon when its Select button is pressed and the weapon is owned.
/// </summary>
public class ArsenalHandler : MonoBehaviour
{
    public static Constant.Player_Secondary_Weapon_Type selectedSecondaryType;
    public SecondarySelectionHandler secondarySelectionHandler;

    public void OnSelectButtonPressed()
    {
        if(PreferenceManager.GetWeaponBought(selectedSecondaryType) <= 0)
            return;
        PreferenceManager.SetSelectedWeapon(selectedSecondaryType);
        secondarySelectionHandler.setPlaneSecondary(selectedSecondaryType);
    }
}
