using UnityEngine;

/// <summary>
/// The player's health and shield: damage wears the shield down first, then health, and enemy
/// shots deal their damage on contact. Coins captured during the level are kept here and saved
/// when the level ends.
/// </summary>
public class PlayerCollisionScript : MonoBehaviour
{
    public float maxHealth = 100;
    public float health = 100;
    public float maxShield = 100;
    public float shield = 0;
    public int capturedCoins = 0;

    void OnTriggerEnter(Collider colObject)
    {
        PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();
        if (bullet == null || bullet.isPlayerBullet)
            return;
        damagePlayer((int)bullet.DAMAGE);
        Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
        if (!bullet.isLaser)
            bullet.Recycle();
    }

    public void damagePlayer(int damage)
    {
        float absorbed = Mathf.Min(shield, damage);
        shield -= absorbed;
        health -= damage - absorbed;
    }

    /// <summary>
    /// Adds a fraction of the maximum health (0.2 gives 20 of 100), never beyond the maximum.
    /// </summary>
    public void upgradeHealth(float fraction)
    {
        health = Mathf.Min(maxHealth, health + maxHealth * fraction);
    }

    public void enableSheild()
    {
        shield = maxShield;
    }

    public float getCurrentSheild()
    {
        return shield;
    }

    /// <summary>
    /// Adds the level's captured coins to the player's store once; the count starts again at 0.
    /// </summary>
    public void saveCapturedCoins()
    {
        PreferenceManager.addCoins(capturedCoins);
        capturedCoins = 0;
    }
}
