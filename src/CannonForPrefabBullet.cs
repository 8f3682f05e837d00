/// <summary>
/// The cannon under a GunRotationScriptPrefabCannon turret; it fires as any Cannon does.
/// </summary>
public class CannonForPrefabBullet : Cannon
{
}
