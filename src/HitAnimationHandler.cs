using UnityEngine;

/// <summary>
/// A pooled hit spark: it shows for duration seconds after each spawn, then goes back to its pool.
/// </summary>
public class HitAnimationHandler : MonoBehaviour
{
    public float duration = 0.3f;

    private float age;

    void OnEnable()
    {
        age = 0;
    }

    void Update()
    {
        age += Time.deltaTime;
        if (age >= duration)
        {
            this.Recycle();
        }
    }
}
