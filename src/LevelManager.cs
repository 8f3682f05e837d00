using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Prepares the level about to be played.
/// </summary>
public class LevelManager
{
    /// <summary>
    /// Starts the mission's Scorecard afresh; RewardSystem reads it as this mission's score.
    /// </summary>
    public void generateLevelInfo()
    {
        Scorecard.StartNewMission();
    }
}
