using UnityEngine;

/// <summary>
/// Marks a panel as the pause screen (see UIManagerComponent).
/// </summary>
public class PauseCallbacks : MonoBehaviour
{
}
