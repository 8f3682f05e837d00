using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the tutorial's enemies: air enemies on request, and, when the spawner is first
/// activated, one ground enemy of GroundEnemyPrefab on each of its child points.
/// </summary>
public class EnemySpawnHandler : MonoBehaviour
{
    public EnemyObjectPoolScript GroundEnemyPrefab;
    private List<GameObject> groundWave = new List<GameObject>();

    void Start()
    {
        foreach (Transform point in transform)
        {
            groundWave.Add(Instantiate(GroundEnemyPrefab.gameObject, point.position, point.rotation) as GameObject);
        }
    }

    /// <summary>
    /// All the enemies appear at this spawner's position; the tutorial spreads them out.
    /// </summary>
    public GameObject[] SpawnTutorialEnemy(EnemyObjectPoolScript prefab, int count)
    {
        GameObject[] enemies = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            enemies[i] = Instantiate(prefab.gameObject, transform.position, Quaternion.identity) as GameObject;
        }
        return enemies;
    }

    public bool IsTutorialGroundThreatEliminated()
    {
        foreach (GameObject enemy in groundWave)
        {
            if (enemy != null)
                return false;
        }
        return true;
    }
}
