/*
 * Tests that a kill made through the death animation feeds the shared Scorecard, and that boss
 * level results turn that score into shown and stored rewards. Each enemy is built by hand with a
 * collider, a death animation, an enemy script and a child gun. Death is triggered directly, then
 * the Scorecard singleton, the results panel and the stored player preferences are read.
 * SceneTest's constructor resets the engine before each test.
 */
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>Kills, score and rewards.</summary>
public class RewardTests : SceneTest
{
    /// <summary>
    /// The child "gun" Cannon is there so the test can check that death switches off an enemy's
    /// weapons as well as its body.
    /// </summary>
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
        // XP is still 0 because the game-play tutorial flag has not been set yet, while the score
        // already counts.
        Assert.Equal(0, card.GetXP());
        // While the death animation runs, the enemy drops its "enemy" tag, its collider and its
        // gun, so it cannot be targeted or hit again.
        Assert.Equal("Untagged", first.tag);
        Assert.False(first.collider.enabled);
        GameObject gun = first.transform.GetChild(0).gameObject;
        Assert.False(gun.activeSelf);

        // The animation-ended message puts the tag and collider back, which a reused enemy needs.
        first.gameObject.SendMessage("OnAnimationEnded");
        Assert.Equal("enemy", first.tag);
        Assert.True(first.collider.enabled);

        PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial();
        Enemy(40, 5).GetComponent<DeathAnimation>().AnimateDeath();
        // Only the second kill's 5 XP counts: the first kill's XP is not added after the flag is
        // set.
        Assert.Equal(5, card.GetXP());

        TextMesh survival = new GameObject("score").AddComponent<TextMesh>();
        survival.gameObject.AddComponent<SurvivalScoreScript>();
        Engine.Step();
        // The survival score shows both kills: 40 + 40 = 80.
        Assert.Equal("80", survival.text);
    }

    [Fact]
    public void BossLevelResults_DoubleTheWinAddBossXPAndPayGoldOncePerLevel()
    {
        Constant.CURRENT_LVL = 12;
        // The 999 added here is not in the result: the panel shows 600, which is the single
        // 300-point kill doubled.
        Scorecard.GetInstance().AddScore(999);
        new LevelManager().generateLevelInfo();
        PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial();
        Enemy(300, 10).GetComponent<DeathAnimation>().AnimateDeath();
        FailCompleteUIManager panel;
        BaseBossScript boss = new GameObject("Boss").AddComponent<BaseBossScript>();
        boss._UIManager = Rig.Results(out panel);
        boss.showLevelCompleteDialoge();
        Assert.Equal("600", panel.Score.text);
        // 55 is the kill's 10 XP plus the boss XP that the results add.
        Assert.Equal("55", panel.XP.text);
        Assert.Equal("150", panel.Cash.text);
        // No gold is paid while the workshop tutorial flag is unset.
        Assert.Equal("0", panel.Gold.text);
        Assert.Equal(0.55f, PlayerPreferenceManager.GetPercentageLevelUpBar(), 3);
        Assert.Equal(150, PlayerPreferenceManager.GetCash());

        // Once that flag is set, gold is paid: 8.
        PlayerPrefs.SetInt("WorkshopTutorial", 1);
        boss.showLevelCompleteDialoge();
        Assert.Equal("8", panel.Gold.text);
        Assert.Equal(8, PlayerPreferenceManager.GetGold());
        // A third showing pays no more gold, but cash rises by 150 each time: 150 × 3 = 450.
        boss.showLevelCompleteDialoge();
        Assert.Equal(8, PlayerPreferenceManager.GetGold());
        Assert.Equal(450, PlayerPreferenceManager.GetCash());
        // Constant is static, so the level is set back for the tests that follow.
        Constant.CURRENT_LVL = 1;
    }
}
