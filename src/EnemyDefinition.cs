using System;

/// <summary>
/// One entry of a level's enemy queue: which enemy to place on a spawn point, and how many of it
/// the entry stands for.
/// </summary>
[Serializable]
public class EnemyDefinition
{
    public EnemyScript enemyPrefab;
    public int count = 1;
}
