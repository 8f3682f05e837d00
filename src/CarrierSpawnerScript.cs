using UnityEngine;

/// <summary>
/// The carrier's runway; its units leave from the side it faces.
/// </summary>
public class CarrierSpawnerScript : MonoBehaviour
{
    /// <summary>
    /// Mirrors the runway on x, so what it launches comes out from the right (or back from the left).
    /// </summary>
    public void setsSawnFromRight(bool fromRight)
    {
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(fromRight ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x), scale.y, scale.z);
    }
}
