using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>Job 17: kills, score and rewards.</summary>
public class RewardTests : SceneTest
{
    static EnemyScript Enemy(int score, int xp)
    {
        GameObject enemy = new GameObject("enemy");
        enemy.tag = "enemy";
        enemy.AddComponent<Collider>();
        enemy.AddComponent<DeathAnimation>();
        EnemyScript script = enemy.AddComponent<EnemyScript>();
        script.Score = score;
        script.XP = xp;
        GameObject gun = new GameObject("gun");
        gun.transform.parent = enemy.transform;
        gun.AddComponent<Cannon>();
        return script;
    }

    [Fact]
    public void Kill_CountsScoreButXPOnlyAfterTheTutorial()
    {
        new LevelManager().generateLevelInfo();
        EnemyScript first = Enemy(40, 5);
        first.GetComponent<DeathAnimation>().AnimateDeath();
        Scorecard card = Scorecard.GetInstance();
        Assert.Equal(1, card.EnemiesKilled);
        Assert.Equal(40, card.GetScore());
        Assert.Equal(0, card.GetXP());
        Assert.Equal("Untagged", first.tag);
        Assert.False(first.collider.enabled);
        GameObject gun = first.transform.GetChild(0).gameObject;
        Assert.False(gun.activeSelf);

        first.gameObject.SendMessage("OnAnimationEnded");
        Assert.Equal("enemy", first.tag);
        Assert.True(first.collider.enabled);

        PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial();
        Enemy(40, 5).GetComponent<DeathAnimation>().AnimateDeath();
        Assert.Equal(5, card.GetXP());

        TextMesh survival = new GameObject("score").AddComponent<TextMesh>();
        survival.gameObject.AddComponent<SurvivalScoreScript>();
        Engine.Step();
        Assert.Equal("80", survival.text);
    }

    [Fact]
    public void Rewards_DoubleTheWinAddBossXPAndPayGoldOncePerLevel()
    {
        Constant.CURRENT_LVL = 4;
        Scorecard.GetInstance().AddScore(999);
        new LevelManager().generateLevelInfo();
        Scorecard.GetInstance().AddScore(300);
        Scorecard.GetInstance().AddXP(10);
        RewardSystem rewards = RewardSystem.GetInstance();
        Assert.Equal(600, rewards.GetMissionScore(true));
        Assert.Equal(45, rewards.GetXPReward(true));
        Assert.Equal(150, rewards.GetCashReward(true));
        Assert.Equal(0, rewards.GetGoldReward(true));

        PlayerPrefs.SetInt("WorkshopTutorial", 1);
        Assert.Equal(8, rewards.GetGoldReward(true));
        Assert.Equal(0, rewards.GetGoldReward(true));
        Constant.CURRENT_LVL = 1;
    }
}
