using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Base of the level bosses: once the player has flown off after the boss's death, the level's
/// results are shown as a win with the mission's rewards.
/// </summary>
public class BaseBossScript : MonoBehaviour
{
    public UIManager _UIManager;

    public void showLevelCompleteDialoge()
    {
        RewardSystem rewards = RewardSystem.GetInstance();
        _UIManager.GotoFailComplete(rewards.GetMissionScore(true), 0, 0, 0, rewards.GetXPReward(true), rewards.GetGoldReward(true), rewards.GetCashReward(true), global::FailCompleteUIManager.WinFailContext.WIN);
    }
}
