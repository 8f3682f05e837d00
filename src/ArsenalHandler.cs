using UnityEngine;

/// <summary>
/// The Arsenal screen; holds the secondary weapon being previewed there.
/// </summary>
public class ArsenalHandler : MonoBehaviour
{
    public static Constant.Player_Secondary_Weapon_Type selectedSecondaryType;
}
