using UnityEngine;

/// <summary>
/// An enemy's health and kill rewards. Player bullets and bomb blasts lower CurrentHealth; at none
/// left its DeathAnimation runs once and its blast shows, and DEATH_TIME later the death is undone
/// and the enemy goes: back to its pool when it was spawned from one, destroyed otherwise.
/// </summary>
public class EnemyScript : MonoBehaviour
{
    private const float DEATH_TIME = 0.5f;

    public float health = 100;
    public float CurrentHealth;
    public int Score = 10;
    public int XP = 1;
    /// <summary>
    /// Read by SuciderMovementScript: true makes a suicide flyer speed up 1 % per frame.
    /// </summary>
    public bool incSpeed;
    /// <summary>
    /// The blast effect child, hidden while the enemy is alive.
    /// </summary>
    public tk2dSpriteAnimator deathAnimation;

    /// <summary>
    /// Every spawn, pooled or new, starts with full health.
    /// </summary>
    void OnEnable()
    {
        CurrentHealth = health;
    }

    /// <summary>
    /// Only player bullets hurt; a bullet goes back to its pool after the hit unless it is a laser.
    /// </summary>
    public void OnTriggerEnter(Collider colObject)
    {
        PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();
        if (bullet == null || !bullet.isPlayerBullet)
            return;
        if (!bullet.isLaser)
            bullet.Recycle();
        TakeDamage(bullet.DAMAGE);
    }

    /// <summary>
    /// Hits on an enemy already at no health are ignored, so it dies once.
    /// </summary>
    public void TakeDamage(float damage)
    {
        if (CurrentHealth <= 0)
            return;
        CurrentHealth -= damage;
        if (CurrentHealth > 0)
            return;
        GetComponent<DeathAnimation>().AnimateDeath();
        if (deathAnimation != null)
            deathAnimation.gameObject.SetActive(true);
        Invoke("DeathAnimationEnded", DEATH_TIME);
    }

    /// <summary>
    /// DeathAnimation undoes the death for a later reuse, then sends AnimationEnded.
    /// </summary>
    void DeathAnimationEnded()
    {
        SendMessage("OnAnimationEnded");
    }

    /// <summary>
    /// The end of the death animation: the enemy leaves play.
    /// </summary>
    public void AnimationEnded()
    {
        this.Recycle();
    }
}
