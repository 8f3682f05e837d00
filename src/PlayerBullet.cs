using UnityEngine;

/// <summary>
/// A pooled shot (rockets, secondary shots, lasers, and the enemies' shots: isPlayerBullet tells
/// them apart). Speeds are units per 1/60 s frame (the game runs at 60 fps) and angles are degrees,
/// 90 being straight up. A shot goes back to its pool once it leaves the play area (x 0..480,
/// y 0..750, with a margin); lasers stay where they are put.
/// </summary>
public class PlayerBullet : MonoBehaviour
{
    private const float PLAY_WIDTH = 480f;
    private const float PLAY_HEIGHT = 750f;
    private const float MARGIN = 50f;

    public float DAMAGE = 10f;
    public bool isPlayerBullet = false;
    public bool isLaser = false;
    public bool isRocket = false;
    public bool isFlameThrower = false;
    public bool isBlackWaveBullet = false;
    public bool isSecondaryLazer = false;
    public bool shouldResizeLazer = false;

    private float speed;
    private float angle;
    private GameObject target;
    private float tolerance;

    private float prefabDamage;
    private bool prefabIsPlayerBullet;
    private bool prefabIsLaser;

    /// <summary>
    /// Runs on the fresh copy of the prefab, so these are the prefab's own values.
    /// </summary>
    void Awake()
    {
        prefabDamage = DAMAGE;
        prefabIsPlayerBullet = isPlayerBullet;
        prefabIsLaser = isLaser;
    }

    /// <summary>
    /// Each spawn starts as the prefab was: a still shot, the prefab's damage and flags, none of
    /// the per-shot flags a cannon set on its last use.
    /// </summary>
    void OnEnable()
    {
        DAMAGE = prefabDamage;
        isPlayerBullet = prefabIsPlayerBullet;
        isLaser = prefabIsLaser;
        isRocket = isFlameThrower = isBlackWaveBullet = isSecondaryLazer = shouldResizeLazer = false;
        speed = 0;
        target = null;
    }

    public void setAngleAndShoot(float speed, float angle)
    {
        this.speed = speed;
        target = null;
        Aim(angle);
    }

    /// <summary>
    /// Starts aimed at the target and turns toward it by at most tolerance degrees a frame (0 keeps
    /// the first aim, 180 turns at once). With no target it flies straight up.
    /// </summary>
    public void startFollowShot(GameObject target, float speed, float tolerance)
    {
        setAngleAndShoot(speed, target == null ? 90 : AngleTo(target));
        this.target = target;
        this.tolerance = tolerance;
    }

    /// <summary>
    /// A beam: it stays where it is put (its cannon moves it), turned to the angle from straight up.
    /// </summary>
    public void setAngleAndShootLaser(float angle)
    {
        isLaser = true;
        speed = 0;
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    void Update()
    {
        if (isLaser)
        {
            // A resizing beam reaches from its foot to the top of the play area.
            if (shouldResizeLazer)
            {
                Vector3 scale = transform.localScale;
                transform.localScale = new Vector3(scale.x, PLAY_HEIGHT - transform.position.y, scale.z);
            }
            return;
        }
        // A target that died or went back to its pool is no longer followed.
        if (target != null && target.activeInHierarchy)
        {
            Aim(Mathf.MoveTowardsAngle(angle, AngleTo(target), tolerance * 60f * Time.deltaTime));
        }
        float step = speed * 60f * Time.deltaTime;
        transform.position += new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad) * step, Mathf.Sin(angle * Mathf.Deg2Rad) * step, 0);

        Vector3 position = transform.position;
        if (position.x < -MARGIN || position.x > PLAY_WIDTH + MARGIN || position.y < -MARGIN || position.y > PLAY_HEIGHT + MARGIN)
        {
            this.Recycle();
        }
    }

    /// <summary>
    /// The sprite points up at rest, so a heading of 90 degrees leaves it unturned.
    /// </summary>
    private void Aim(float angle)
    {
        this.angle = angle;
        transform.rotation = Quaternion.Euler(0, 0, angle - 90);
    }

    private float AngleTo(GameObject other)
    {
        Vector3 direction = other.transform.position - transform.position;
        return Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
    }
}
