using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's enemies still to place, by theatre; the environment controller dequeues them onto
/// the spawn points of each new ground patch.
/// </summary>
public class EnemyContaierHandler : MonoBehaviour
{
    public Queue<EnemyDefinition> groundEnemies = new Queue<EnemyDefinition>();
    public Queue<EnemyDefinition> seaEnemies = new Queue<EnemyDefinition>();
}
