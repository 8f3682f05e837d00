using UnityEngine;

/// <summary>
/// Marks an enemy prefab that a spawner hands out (the tutorial's air enemies); the enemy's own
/// behaviour is in its EnemyScript.
/// </summary>
public class EnemyObjectPoolScript : MonoBehaviour
{
}
