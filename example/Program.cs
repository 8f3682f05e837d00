/*
 * Drives a scripted first play, from the splash to the win screen, inside the engine host. Go and
 * Enemy assemble bare objects, and Main wires every component field by hand. Main builds the
 * splash and steps it once, then builds the episode 1 ground, the player's helicopter, the
 * tutorial's spawners and the hidden result panel. The frame loop then plays as a user would: it
 * reads the tutorial's stage flags to pick a target x, holds the rocket button through the rocket
 * stage, drops bombs when over an enemy, and steps the engine. It prints progress every 50 frames
 * and the stored rewards at the end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// The engine host's part for a new player's first play: builds the Splash, then episode 1 with the
/// gameplay tutorial in code (art left blank), runs the frame loop, moves the joystick and presses
/// the rocket and bomb buttons, and prints what happens each second until the win screen.
/// </summary>
static class Program
{
    /// <summary>
    /// Position is set after parenting, so x and y are scene coordinates, not offsets from the
    /// parent, and z is always 0.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The "enemy" tag is what BombScript, Cannon and the frame loop search for, and the collider
    /// is 40 by 40. DeathAnimation must be present because EnemyScript.TakeDamage fetches it when
    /// health runs out. The returned pool marker is what spawners take as a prefab.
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

    static void Main()
    {
        Engine.Reset();
        GameObject splash = Go("Splash");
        // The splash gets its fuel manager before the single Step that runs it, and afterwards it
        // is destroyed so it plays no further part.
        splash.AddComponent<SplashScript>()._FuelManager = splash.AddComponent<FuelManager>();
        Engine.Step();
        System.Console.WriteLine("Splash: fuel {0:P0}, frame rate {1}, scene asked for: {2}", FuelManager.FuelPercentage, Application.targetFrameRate, Application.LastLoadedLevel);
        Object.Destroy(splash);

        // Episode 1: the scrolling ground.
        Constant.CURRENT_EP = Constant.CURRENT_LVL = 1;
        GameObject env = Engine.Prefab("EnvEpisode1");
        GameObject[] layouts = { Go("Layout0", env), Go("Layout1", env) };
        foreach (GameObject layout in layouts)
        {
            // Each of the two layouts holds a single point tagged SpawnPoint at x 120 and starts
            // switched off.
            Go("ground", layout, 120, 0).tag = "SpawnPoint";
            layout.SetActive(false);
        }
        EnvironmentItem patch = env.AddComponent<EnvironmentItem>();
        // EnvironmentItemArray is a non-public instance field, so it is filled by reflection; if
        // the field is renamed, GetField returns null and SetValue throws.
        typeof(EnvironmentItem).GetField("EnvironmentItemArray", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(patch, layouts);
        patch.Y_SPEED = 150;
        Engine.RegisterResource("EnvEpisode1", env);
        GameObject ground = Go("EnvironmentController");
        ground.AddComponent<EnvironmentControllerScript>().EnemySpawner = ground.AddComponent<EnemyContaierHandler>();

        // The player's heli (a LittleBird for a new player) with its rocket pods.
        Go("Level").AddComponent<LevelActivationScript>();
        GameObject root = Go("Root");
        Go("Directional light", root).AddComponent<Light>();
        GameObject rocket = Engine.Prefab("Rocket");
        Go("Fire Spray", rocket);
        rocket.AddComponent<Collider>();
        GameObject bomb = Engine.Prefab("Bomb");
        bomb.AddComponent<Collider>();
        bomb.AddComponent<BombScript>();
        GameObject stick = Go("JoyStick");
        GameObject rocketButton = Go("RocketButton");
        FireCannonsOnButtonPress rockets = rocketButton.AddComponent<FireCannonsOnButtonPress>();
        rockets.Button = rocketButton.AddComponent<tk2dUIItem>();
        GameObject bombButton = Go("BombButton");

        // The player starts at (240,100) and stays inactive while its parts and references are
        // filled in; it is switched on only after every field below is set.
        GameObject player = Go("Player", null, 240, 100);
        player.tag = Constant.TAG_PLAYER;
        player.SetActive(false);
        player.AddComponent<Collider>();
        player.AddComponent<PlayerCollisionScript>();
        PlayerEntity heli = player.AddComponent<PlayerEntity>();
        heli.mCannon = Go("Gun", player, 240, 110).AddComponent<Cannon>();
        heli.rockets = rockets;
        heli.misslePrefabs = new[] { rocket.AddComponent<PlayerBullet>() };
        heli.bombPrefabs = new[] { bomb };
        heli.bombModelPrefabs = new[] { Engine.Prefab("BombModel") };
        GameObject littleBird = Go("LittleBird", player, 240, 100);
        littleBird.SetActive(false);
        heli.helicopters = new[] { littleBird };
        heli.HeliParent = new[] { littleBird.transform };
        GameObject pods = Go("RocketPods", littleBird, 240, 100);
        // Pod positions are world coordinates, 15 units either side of the 240 centre and 5 above
        // the heli.
        heli.TutorialRocketPods = new[] { Go("PodL", pods, 225, 105).AddComponent<Cannon>(), Go("PodR", pods, 255, 105).AddComponent<Cannon>() };
        heli.LittleBird_RegularSlot = new[] { Go("RegularL", littleBird, 225, 100), Go("RegularR", littleBird, 255, 100) };
        JoystickMovement move = player.AddComponent<JoystickMovement>();
        move._Joystick = stick.AddComponent<CNJoystick>();
        // Movement bounds are x 20..460 and y 50..700, inside the 0..480 by 0..750 area that
        // Entity tests against.
        move.LowerBound = Go("Lower", null, 20, 50).transform;
        move.UpperBound = Go("Upper", null, 460, 700).transform;
        move.RotationOffset = new Vector2(10, 20);
        root.AddComponent<PlayerControlScript>().controls = new Behaviour[] { move };
        player.SetActive(true);

        // The tutorial, its enemy spawners and the win screen.
        GameObject groundWave = Go("TutorialSpawner");
        // Two child points, so EnemySpawnHandler.Start places two 50-health tanks, at x 200 and
        // 230, when the spawner is first activated.
        Go("Point", groundWave, 200, 100);
        Go("Point", groundWave, 230, 100);
        groundWave.SetActive(false);
        GameObject level = Go("TutorialLevel");
        level.SetActive(false);
        GamePlayTutorialManager tutorial = Go("Tutorial").AddComponent<GamePlayTutorialManager>();
        tutorial.TutorialLevel = level.AddComponent<ParallaxControllerRotating>();
        tutorial.TutorialSpawner = groundWave.AddComponent<EnemySpawnHandler>();
        tutorial.TutorialSpawner.GroundEnemyPrefab = Enemy("Tank", 50);
        // Air enemies are instantiated at this spawner's position, (240,600).
        tutorial._EnemySpawnHandler = Go("AirSpawner", null, 240, 600).AddComponent<EnemySpawnHandler>();
        tutorial.TutorialEnemyPrefab = Enemy("Chopper", 30);
        tutorial.RocketButton = rocketButton;
        tutorial.BombButton = bombButton;
        tutorial.JoyStick = stick;
        tutorial.PauseButton = Go("PauseButton");
        tutorial._PlayerObject = player;
        tutorial.TutorialBox = Go("TutorialBox");
        tutorial.TutorialStatement = Go("Statement", tutorial.TutorialBox).AddComponent<TextMesh>();
        tutorial.TutorialCompleteNextButtonEnforcer = Go("NextButtonEnforcer");
        tutorial.NextButton = Go("NextButton");
        tutorial.fireCannon = heli.mCannon;
        GameObject results = Go("FailComplete");
        results.SetActive(false);
        FailCompleteUIManager win = results.AddComponent<FailCompleteUIManager>();
        // Five text meshes, assigned in order as title, score, XP, gold and cash.
        TextMesh[] texts = new TextMesh[5];
        for (int i = 0; i < 5; i++)
            texts[i] = Go("Text", results).AddComponent<TextMesh>();
        win.Title = texts[0];
        win.Score = texts[1];
        win.XP = texts[2];
        win.Gold = texts[3];
        win.Cash = texts[4];
        win.Counts = new TextMesh[0];
        tutorial._UIManager = Go("UI").AddComponent<UIManager>();
        tutorial._UIManager.FailComplete = win;

        // The frame loop, with a player at the controls.
        // A rocket counts as fired when it appears in flight (pooled rockets come back).
        HashSet<PlayerBullet> flying = new HashSet<PlayerBullet>();
        int fired = 0;
        // wentLeft latches once the heli passes below x 50; holding records that the rocket button
        // is down.
        bool wentLeft = false, holding = false;
        float bombAt = 0;
        // The loop ends when the result panel becomes active, or after 6000 frames if it never
        // does.
        for (int frame = 1; frame <= 6000 && !results.activeSelf; frame++)
        {
            float x = player.transform.position.x, goal = x;
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
            if (!tutorial.HasBeenThroughJoyStickTutorial)
            {
                // From x 240 the goal is 40; once x drops below 50 the goal becomes 440 and stays
                // there, because |= never clears the flag.
                wentLeft |= x < 50;
                goal = wentLeft ? 440 : 40;
            }
            else if (enemies.Length > 0)
                goal = enemies.OrderBy(e => Mathf.Abs(e.transform.position.x - x)).First().transform.position.x;
            // The rocket button is pressed once, when it appears during the rocket stage, and held
            // until that stage is done, then released.
            if (tutorial.HasBeenThroughJoyStickTutorial && !tutorial.HasBeenThroughMissleTutorial && rocketButton.activeSelf && !holding)
            {
                rockets.Down();
                holding = true;
            }
            else if (tutorial.HasBeenThroughMissleTutorial && holding)
            {
                rockets.Up();
                holding = false;
            }
            // A bomb drops only when enemies exist, the heli is within 20 units of its target x,
            // and at least 2 seconds of game time have passed since the last one.
            if (bombButton.activeSelf && enemies.Length > 0 && Mathf.Abs(goal - x) < 20 && Time.time > bombAt)
            {
                heli.fireBomb();
                bombAt = Time.time + 2;
            }
            // Full stick toward the goal, with a 4-unit dead zone: with goal 440, x 300 gives +1
            // and x 437 gives 0.
            Input.SetAxis("Horizontal", Mathf.Abs(goal - x) > 4 ? Mathf.Sign(goal - x) : 0);
            Engine.Step();
            // Bullets with no parent count as in flight. One seen in consecutive frames is counted
            // once; one that leaves flight and comes back counts again.
            PlayerBullet[] shots = Object.FindObjectsOfType<PlayerBullet>().Where(b => b.transform.parent == null).ToArray();
            fired += shots.Count(b => !flying.Contains(b));
            flying = new HashSet<PlayerBullet>(shots);
            // The stage name comes from the first unfinished tutorial flag; tutorial text is
            // printed only while its box is active, with newlines flattened.
            if (frame % 50 == 0 || results.activeSelf)
                System.Console.WriteLine("{0,3:0}s heli ({1:0},{2:0})  rockets fired {3,2}  enemies' health [{4}]  stage: {5,-8} score {6,3}  {7}",
                    Time.time, player.transform.position.x, player.transform.position.y, fired,
                    string.Join(" ", Object.FindObjectsOfType<EnemyScript>().Select(e => e.CurrentHealth.ToString("0"))),
                    tutorial.HasBeenThroughBombTutorial ? "done" : tutorial.HasBeenThroughMissleTutorial ? "bomb" : tutorial.HasBeenThroughJoyStickTutorial ? "rocket" : "joystick",
                    Scorecard.GetInstance().GetScore(), tutorial.TutorialBox.activeSelf ? tutorial.TutorialStatement.text.Replace("\n", " ") : "");
        }
        // Compares the panel's mission figures with the gold, cash and tutorial flag stored in
        // player preferences after the win.
        System.Console.WriteLine("{0}: mission score {1}, XP {2}, gold {3}, cash {4}; stored gold {5}, cash {6}; tutorial stored as done: {7}",
            win.Title.text, win.Score.text, win.XP.text, win.Gold.text, win.Cash.text, PlayerPreferenceManager.GetGold(),
            PlayerPreferenceManager.GetCash(), PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial());
    }
}
