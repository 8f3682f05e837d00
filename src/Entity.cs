using UnityEngine;

/// <summary>
/// Base of every moving thing in play: movement limits, the play-area test and y helpers.
/// </summary>
public class Entity : MonoBehaviour
{
    /// <summary>
    /// Local x/y range the entity may be moved within (PlayerEntity.setMovement clamps to it).
    /// </summary>
    public Vector2 minPosLimits = new Vector2(0, 0);
    public Vector2 maxPosLimits = new Vector2(480, 750);

    /// <summary>
    /// Nothing shared to set up yet; kept so subclasses can call base.Start().
    /// </summary>
    protected void Start()
    {
    }

    /// <summary>
    /// Outside the play area, x 0..480 and y 0..750 in world space (the rule FadeInScript uses).
    /// </summary>
    public bool isOutOfBound()
    {
        Vector3 position = transform.position;
        return position.x < 0 || position.x > 480 || position.y > 750 || position.y < 0;
    }

    public float getY()
    {
        return transform.localPosition.y;
    }

    public void setY(float y)
    {
        Vector3 position = transform.localPosition;
        transform.localPosition = new Vector3(position.x, y, position.z);
    }
}
