using UnityEngine;

/// <summary>
/// Sits on the level's parallax controller and tells the player's controls whether this level is a
/// boss level.
/// </summary>
public class LevelActivationScript : MonoBehaviour
{
    public bool IsBossLevel;
}
