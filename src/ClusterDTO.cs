/// <summary>
/// How a cluster shot flies and bursts: it flies explosionTime seconds at speed, then bursts into
/// itemCount pieces flying at itemSpeed.
/// </summary>
public class ClusterDTO
{
    public float explosionTime;
    public float speed;
    public float itemSpeed;
    public int itemCount;

    public ClusterDTO(float explosionTime, float speed, float itemSpeed, int itemCount)
    {
        this.explosionTime = explosionTime;
        this.speed = speed;
        this.itemSpeed = itemSpeed;
        this.itemCount = itemCount;
    }
}
