using UnityEngine;

/// <summary>
/// A level's background that turns slowly around its centre while the level plays (degrees per
/// second about z).
/// </summary>
public class ParallaxControllerRotating : MonoBehaviour
{
    public float RotationSpeed = 2f;

    void Update()
    {
        transform.Rotate(0, 0, RotationSpeed * Time.deltaTime);
    }
}
