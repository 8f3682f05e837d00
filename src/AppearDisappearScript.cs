using UnityEngine;

/// <summary>
/// Shows its panel by growing it from nothing to full size.
/// </summary>
public class AppearDisappearScript : MonoBehaviour
{
    private const float TIME = 0.3f;

    public void Appear()
    {
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, Vector3.one, TIME);
    }
}
