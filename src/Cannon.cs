using System;
using UnityEngine;

/// <summary>
/// Primary gun: enemy guns, and the player's rocket pods and missile slots. While enabled and
/// isTriggerOn it fires numberOfBullets pooled bulletPrefab shots every rateOfFire seconds. The
/// loop checks isTriggerOn every frame, so triggerOn/triggerOff and a direct write of isTriggerOn
/// (GunRotationScript) switch it alike, and repeated triggerOn calls change nothing. STRAIGHT (the
/// default) fires at angleOfFire, AIM_AND_SHOOT straight at the target, FOLLOW homing shots at it;
/// the target is the "enemy"-tagged object for the player's cannons (isFiredByPlayer), else the
/// player; with no target the shots fly at angleOfFire. After clipSize shots (0: no clip) it reloads for reloadTime seconds and
/// raises OnReloading. The first shot of a volley is a bulletPrefab, the others bulletPrefabS
/// (bulletPrefab when unset). A laser prefab makes one beam that stays on the gun while the trigger is on.
/// </summary>
public class Cannon : MonoBehaviour
{
    public static event Action OnReloading;

    private const int MAX_BULLET_COUNT = 3;

    public PlayerBullet bulletPrefab;
    public PlayerBullet bulletPrefabS;
    public PlayerBullet laserInstace = null;
    public bool isTriggerOn = false;
    public bool isFiredByPlayer = true;
    public Constant.Bullet_Pattern mBulletPattern;
    public float angleOfFire = 90;
    public float bulletSpeed = 10;
    public float followShotTolerance = 2f;
    public float rateOfFire = 0.25f;
    public int numberOfBullets = 1;
    public float bulletSpacing = 10f;
    public int clipSize = 0;
    public float reloadTime = 2f;

    private float cooldown;
    private int shotsInClip;

    public void triggerOn()
    {
        isTriggerOn = true;
    }

    public void triggerOff()
    {
        isTriggerOn = false;
    }

    /// <summary>
    /// A Bullet_Count pickup adds one shot to each volley, up to MAX_BULLET_COUNT.
    /// </summary>
    public void upgrade(DTO.Pickup pickup)
    {
        if (pickup.mType == Constant.PICK_UP.Bullet_Count)
        {
            numberOfBullets = Mathf.Min(numberOfBullets + 1, MAX_BULLET_COUNT);
        }
    }

    void Update()
    {
        cooldown -= Time.deltaTime;
        if (laserInstace != null)
        {
            laserInstace.transform.position = transform.position;
            laserInstace.gameObject.SetActive(isTriggerOn);
        }
        if (isTriggerOn && cooldown <= 0)
        {
            Fire();
        }
    }

    void OnDisable()
    {
        if (laserInstace != null)
        {
            laserInstace.gameObject.SetActive(false);
        }
    }

    private void Fire()
    {
        cooldown = rateOfFire;
        if (bulletPrefab.isLaser)
        {
            if (laserInstace == null)
            {
                laserInstace = ObjectPool.Spawn(bulletPrefab, transform.position);
                laserInstace.isPlayerBullet = isFiredByPlayer;
                laserInstace.setAngleAndShootLaser(angleOfFire - 90);
            }
            return;
        }

        GameObject target = GameObject.FindGameObjectWithTag(isFiredByPlayer ? "enemy" : Constant.TAG_PLAYER);
        for (int i = 0; i < numberOfBullets; i++)
        {
            // Volleys of several shots are spread side by side around the gun.
            Vector3 position = transform.position + new Vector3((i - (numberOfBullets - 1) / 2f) * bulletSpacing, 0, 0);
            PlayerBullet prefab = i == 0 || bulletPrefabS == null ? bulletPrefab : bulletPrefabS;
            ObjectPool.CreatePool(prefab);
            PlayerBullet bullet = ObjectPool.Spawn(prefab, position);
            bullet.isPlayerBullet = isFiredByPlayer;
            if (target != null && mBulletPattern == Constant.Bullet_Pattern.FOLLOW)
            {
                bullet.startFollowShot(target, bulletSpeed, followShotTolerance);
            }
            else if (target != null && mBulletPattern == Constant.Bullet_Pattern.AIM_AND_SHOOT)
            {
                bullet.setAngleAndShoot(bulletSpeed, Constant.getAngle(target.transform.position, position) * Mathf.Rad2Deg);
            }
            else
            {
                bullet.setAngleAndShoot(bulletSpeed, angleOfFire);
            }
        }

        shotsInClip++;
        if (clipSize > 0 && shotsInClip >= clipSize)
        {
            shotsInClip = 0;
            cooldown = reloadTime;
            if (OnReloading != null)
            {
                OnReloading();
            }
        }
    }
}
