using UnityEngine;

/// <summary>
/// The scene's catalogue of secondary bullets (on the object tagged Constant.TAGS.BULLET_FACTORY):
/// a player bullet id is the index of its prefab.
/// </summary>
public class BulletFactory : MonoBehaviour
{
    public SecondryEmo[] secondryEmos;

    public SecondryEmo getSecondryEmo(int playerBulletId)
    {
        return secondryEmos[playerBulletId];
    }
}
