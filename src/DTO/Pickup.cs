using UnityEngine;

namespace DTO
{
    /// <summary>
    /// A collected pickup: a secondary weapon, or a kind with an amount.
    /// </summary>
    public class Pickup
    {
        public bool isSecondaryWeaponUpgrade;
        public Constant.Player_Secondary_Weapon_Type mSecondaryWeaponType;
        public Constant.PICK_UP mType;
        public int mValue;
    }
}
