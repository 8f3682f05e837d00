using UnityEngine;

/// <summary>
/// A secondary player shot (CannonSecondryEmo fires them in pairs); it hits as any player bullet.
/// MetaInfo.pattern is the pattern it is meant to be fired with.
/// </summary>
public class SecondryEmo : PlayerBullet
{
    public DTO.UnitMetaInfo MetaInfo;
    public float speed = 10f;
    public float followTolerance = 2f;

    /// <summary>
    /// Leaves the cannon it was parented to from that cannon's muzzle, straight up.
    /// </summary>
    public void fire()
    {
        transform.position = transform.parent.position;
        transform.parent = null;
        setAngleAndShoot(speed, 90);
    }

    public void startFollowShot(GameObject target)
    {
        startFollowShot(target, speed, followTolerance);
    }
}
