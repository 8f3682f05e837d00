using UnityEngine;

/// <summary>
/// The gameplay HUD's share of pickups: bombs refill the bomb bay, a shield pickup while shielded
/// renews the shield, and the health bar follows the player's health.
/// </summary>
public class HUDHandler : MonoBehaviour
{
    public PlayerEntity player;
    public PlayerCollisionScript playerCollision;
    public Transform healthBar;

    public void PickUpBomb()
    {
        player.RefillBombs();
    }

    /// <summary>
    /// The bar's x scale is the health fraction, so 60 of 100 shows 0.6.
    /// </summary>
    public void PickUpHealth()
    {
        Vector3 scale = healthBar.localScale;
        healthBar.localScale = new Vector3(playerCollision.health / playerCollision.maxHealth, scale.y, scale.z);
    }

    public void PickUpShield()
    {
        playerCollision.enableSheild();
    }
}
