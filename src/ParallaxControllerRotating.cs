using UnityEngine;

/// <summary>
/// The tutorial level's parallax background; the tutorial switches it on when it starts.
/// </summary>
public class ParallaxControllerRotating : MonoBehaviour
{
}
