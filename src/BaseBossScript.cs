using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Base of the level bosses: once every part under the boss is destroyed, the player flies off
/// (PlayerLevelEndingAnimation), and then the level's results are shown as a win with the
/// mission's rewards.
/// </summary>
public class BaseBossScript : MonoBehaviour
{
    public UIManager _UIManager;

    private int partsDestroyed = 0;

    void OnEnable()
    {
        TankPartCollision.onPartDestroyedEvent += OnPartDestroyed;
    }

    void OnDisable()
    {
        TankPartCollision.onPartDestroyedEvent -= OnPartDestroyed;
    }

    void OnPartDestroyed()
    {
        if (++partsDestroyed < gameObject.GetComponentsInChildren<TankPartCollision>(true).Length)
            return;
        GameObject.FindGameObjectWithTag(Constant.TAG_PLAYER).GetComponent<PlayerLevelEndingAnimation>().playAnimation(this);
    }

    public void showLevelCompleteDialoge()
    {
        RewardSystem rewards = RewardSystem.GetInstance();
        _UIManager.GotoFailComplete(rewards.GetMissionScore(true), 0, 0, 0, rewards.GetXPReward(true), rewards.GetGoldReward(true), rewards.GetCashReward(true), FailCompleteUIManager.WinFailContext.WIN);
    }
}
