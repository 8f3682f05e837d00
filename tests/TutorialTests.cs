/*
 * Walks the game-play tutorial through joystick, rockets, bombs and the win screen, and checks
 * that a pooled enemy is hurt only by player shots, dies once and comes back from its pool
 * restored. Enemy builds an enemy prefab with a rigidbody, a 40×40 collider, health, a death
 * animation and a pool script. FlyTo steers the player with the horizontal axis toward a target x.
 * The tutorial test wires every field of GamePlayTutorialManager by hand to objects from a Rig,
 * then checks each stage after stepping the engine.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
    /// <summary>
    /// Returns the pool script, while the tutorial fields and the pool test each take the component
    /// they need from the same object.
    /// </summary>
    static EnemyObjectPoolScript Enemy(string name, float health)
    {
        GameObject e = Engine.Prefab(name);
        e.tag = "enemy";
        e.AddComponent<Rigidbody>();
        e.AddComponent<Collider>().size = new Vector3(40, 40, 10);
        e.AddComponent<EnemyScript>().health = health;
        e.AddComponent<DeathAnimation>();
        return e.AddComponent<EnemyObjectPoolScript>();
    }

    static void FlyTo(Rig rig, float x)
    {
        // The sign gives a full left or right input toward the target.
        Input.SetAxis("Horizontal", Mathf.Sign(x - rig.Player.transform.position.x));
        // Stops within 5 units of the target, or after 200 frames so that a blocked player cannot
        // hang the test.
        for (int i = 0; i < 200 && Mathf.Abs(rig.Player.transform.position.x - x) > 5; i++)
            Engine.Step();
        // The axis is released and one more frame is stepped so the player settles before the
        // caller acts.
        Input.SetAxis("Horizontal", 0);
        Engine.Step();
    }

    [Fact]
    public void Tutorial_JoystickThenRocketsThenBombsThenWinScreen()
    {
        Constant.CURRENT_LVL = 1;
        Rig rig = new Rig();
        GameObject ground = Rig.Go("GroundSpawner");
        // The two ground spawn points lie at x 200 and 230, either side of the x 215 used for the
        // bomb drop.
        Rig.Go("Point", ground, 200, 100);
        Rig.Go("Point", ground, 230, 100);
        // The spawner and the level start inactive; the first frame must switch the level on.
        ground.SetActive(false);
        GameObject level = Rig.Go("TutorialLevel");
        level.SetActive(false);
        GamePlayTutorialManager t = Rig.Go("Tutorial").AddComponent<GamePlayTutorialManager>();
        t.TutorialLevel = level.AddComponent<ParallaxControllerRotating>();
        t.TutorialSpawner = ground.AddComponent<EnemySpawnHandler>();
        t.TutorialSpawner.GroundEnemyPrefab = Enemy("Tank", 50);
        t._EnemySpawnHandler = Rig.Go("AirSpawner", null, 240, 600).AddComponent<EnemySpawnHandler>();
        t.TutorialEnemyPrefab = Enemy("Chopper", 30);
        t.RocketButton = rig.RocketButton;
        t.JoyStick = rig.Stick;
        t.BombButton = Rig.Go("BombButton");
        t.PauseButton = Rig.Go("Pause");
        t._PlayerObject = rig.Player;
        t.TutorialBox = Rig.Go("Box");
        t.TutorialStatement = Rig.Go("Statement").AddComponent<TextMesh>();
        t.TutorialCompleteNextButtonEnforcer = Rig.Go("Enforcer");
        t.NextButton = Rig.Go("Next");
        t.fireCannon = rig.Entity.mCannon;
        FailCompleteUIManager panel;
        t._UIManager = Rig.Results(out panel);

        Engine.Step();
        Assert.True(level.activeSelf);
        Assert.False(rig.RocketButton.activeSelf);
        // Flying left and then right satisfies the joystick stage; 15 frames later two enemies are
        // out and the rocket button is shown.
        FlyTo(rig, 40);
        FlyTo(rig, 440);
        Engine.Step(15);
        Assert.True(t.HasBeenThroughJoyStickTutorial);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Length);
        Assert.True(rig.RocketButton.activeSelf);

        FireCannonsOnButtonPress rockets = rig.RocketButton.GetComponent<FireCannonsOnButtonPress>();
        // The tagged enemies are taken once as an array; each loop waits for Unity's null check to
        // report that enemy destroyed, capped at 300 frames.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
        {
            FlyTo(rig, enemy.transform.position.x);
            rockets.Down();
            for (int i = 0; i < 300 && enemy != null; i++)
                Engine.Step();
            rockets.Up();
        }
        Assert.True(t.HasBeenThroughRefillTutorial);
        Engine.Step(15);
        Assert.True(t.BombButton.activeSelf);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Length);

        // At x 215 the player is over both ground spawn points, so one bomb must clear both tanks.
        FlyTo(rig, 215);
        rig.Entity.fireBomb();
        Engine.Step(600);
        Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("80", panel.Score.text);
        Assert.Equal("4", panel.Cash.text);
        Assert.True(PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial());
    }

    [Fact]
    public void Enemy_HurtOnlyByPlayerShotsDiesOnceThenGoesBackToItsPool()
    {
        // The prefab has 100 health and a child Gun, so the test can check that the cannon is
        // still there after pooling.
        EnemyScript prefab = Enemy("Drone", 100).GetComponent<EnemyScript>();
        Rig.Go("Gun", prefab.gameObject).AddComponent<Cannon>();
        ObjectPool.CreatePool(prefab);
        EnemyScript enemy = ObjectPool.Spawn(prefab, new Vector3(100, 100, 0));
        AssemblyCSharp.Scorecard.StartNewMission();
        // The shot sits on the enemy, but until isPlayerBullet is set one frame leaves health at
        // 100 and the shot alive.
        PlayerBullet shot = Rig.Go("Shot", null, 100, 100).AddComponent<PlayerBullet>();
        shot.gameObject.AddComponent<Collider>();
        shot.DAMAGE = 60;
        Engine.Step();
        Assert.Equal(100, enemy.CurrentHealth);
        Assert.True(shot != null);

        shot.isPlayerBullet = true;
        // Two hits of 60 and a further TakeDamage(60) total 180 against 100 health, yet only one
        // kill is counted.
        enemy.OnTriggerEnter(shot.collider);
        enemy.OnTriggerEnter(shot.collider);
        enemy.TakeDamage(60);
        Assert.Equal(1, AssemblyCSharp.Scorecard.GetInstance().EnemiesKilled);
        Engine.Step(30);
        Assert.True(shot == null);
        Assert.False(enemy.gameObject.activeSelf);
        // Spawning again returns the same instance, with health, tag, collider and child cannon
        // back in place.
        Assert.Same(enemy, ObjectPool.Spawn(prefab, Vector3.zero));
        Assert.Equal(100, enemy.CurrentHealth);
        Assert.Equal("enemy", enemy.tag);
        Assert.True(enemy.collider.enabled && enemy.GetComponentInChildren<Cannon>() != null);
    }
}
