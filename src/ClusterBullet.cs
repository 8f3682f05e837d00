using UnityEngine;

/// <summary>
/// A cluster shot, for the player and the enemies alike: it flies along its own up direction for
/// the explosion time, then bursts into pooled itemPrefab pieces spread evenly around it and goes
/// back to its pool.
/// </summary>
public class ClusterBullet : MonoBehaviour
{
    public PlayerBullet itemPrefab;
    public bool isPlayerBullet = false;

    private ClusterDTO data;
    private float flown;

    public void setAngleAndShoot(ClusterDTO data)
    {
        this.data = data;
        flown = 0;
    }

    void Update()
    {
        if (data == null)
        {
            return;
        }
        transform.position += transform.up * data.speed * 60f * Time.deltaTime;
        flown += Time.deltaTime;
        if (flown >= data.explosionTime)
        {
            for (int i = 0; i < data.itemCount; i++)
            {
                PlayerBullet item = ObjectPool.Spawn(itemPrefab, transform.position);
                item.isPlayerBullet = isPlayerBullet;
                item.setAngleAndShoot(data.itemSpeed, i * 360f / data.itemCount);
            }
            data = null;
            this.Recycle();
        }
    }
}
