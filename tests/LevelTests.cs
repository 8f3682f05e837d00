/*
 * Tests for the scrolling ground, spawning of ground and carrier units, and individual enemy
 * behaviours: homing, waypoints, gun aiming, fire schedules, teleporting, carrier paths, death
 * spawners and clouds. Helpers build named hierarchies, write non-public fields by reflection and
 * make enemy prefabs that include the children the enemy scripts look for. Ground() registers an
 * episode-1 environment as a resource before creating the controller, then queues two tanks and a
 * carrier prefab and steps twice. Tests then check where units landed by parent name and local
 * position.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The scrolling ground and the enemies.</summary>
public class LevelTests : SceneTest
{
    /// <summary>
    /// Builds a named object under an optional parent. The position is set after parenting, so x
    /// and y are relative to the parent, or to the world when the parent is null.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Writes a non-public instance field by name. GetField returns null for a wrong name, and the
    /// SetValue call then throws NullReferenceException.
    /// </summary>
    static void Set(object o, string field, object value)
    {
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    /// <summary>
    /// Makes an enemy prefab with a "Blast" child, which holds the death animator, and an
    /// "AnimatedSprite" child. The train test later finds that child by name.
    /// </summary>
    static EnemyScript Unit(string name)
    {
        GameObject g = Engine.Prefab(name);
        GameObject blast = Obj("Blast", g.transform);
        Obj("AnimatedSprite", g.transform);
        g.AddComponent<Collider>();
        g.AddComponent<Renderer>();
        EnemyScript e = g.AddComponent<EnemyScript>();
        e.deathAnimation = blast.AddComponent<tk2dSpriteAnimator>();
        return e;
    }

    /// <summary>"EnvEpisode1" of five layouts (two ground points, a carrier point), two tanks queued.</summary>
    static EnvironmentControllerScript Ground()
    {
        // The current episode is set to 1 before the environment named "EnvEpisode1" is built and
        // registered below.
        Constant.CURRENT_EP = 1;
        GameObject env = Engine.Prefab("EnvEpisode1");
        GameObject[] layouts = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            layouts[i] = Obj("Layout" + i, env.transform);
            // Each layout gets two points named "ground" and one carrier point, all tagged
            // SpawnPoint. Placed later tells them apart by parent name.
            foreach (string point in new[] { "ground", "ground", Constant.TAG_CARRIER })
                Obj(point, layouts[i].transform).tag = "SpawnPoint";
            // Layouts start inactive.
            layouts[i].SetActive(false);
        }
        EnvironmentItem item = env.AddComponent<EnvironmentItem>();
        // EnvironmentItemArray is not public, so it is set through reflection.
        Set(item, "EnvironmentItemArray", layouts);
        item.Y_SPEED = 800;
        item.envPatchesCount = 5;
        item.horizontalFlipEnabled = true;
        // Registration comes before Controller(), so the resource already exists when the
        // controller is created.
        Engine.RegisterResource("EnvEpisode1", env);

        EnvironmentControllerScript ecs = Controller();
        for (int i = 0; i < 2; i++)
            ecs.EnemySpawner.groundEnemies.Enqueue(new EnemyDefinition { enemyPrefab = Unit("Tank") });
        ecs.Carrier1Prefab = ecs.Carrier2Prefab = Unit("Carrier");
        // The two steps let the controller build its first patch and place the queued units before
        // the test inspects them.
        Engine.Step(2);
        return ecs;
    }

    static EnvironmentControllerScript Controller()
    {
        EnvironmentControllerScript ecs = Obj("EnvironmentController").AddComponent<EnvironmentControllerScript>();
        ecs.EnemySpawner = ecs.gameObject.AddComponent<EnemyContaierHandler>();
        return ecs;
    }

    static int Placed(string point)
    {
        // Counts enemies whose parent has the given name and whose local position is exactly
        // Vector3.back (0, 0, -1), so only units placed on a spawn point are counted.
        return Object.FindObjectsOfType<EnemyScript>().Count(e => e.transform.parent.name == point && e.transform.localPosition == Vector3.back);
    }

    [Fact]
    public void PatchesScrollWrapWithNewLayoutsAndGetUnitsAndATrain()
    {
        GameObject rail = Obj("Rail");
        rail.tag = "rail";
        Set(rail.AddComponent<TrainSpawnerScript>(), "TrainPrefab", Unit("Train"));
        int count = Constant.GroundEnemyCount;
        EnvironmentControllerScript ecs = Ground();
        EnvironmentItem first = ecs.GetComponentInChildren<EnvironmentItem>();
        // Both queued tanks land on the first layout's two ground points; at this point no carrier
        // has been placed.
        Assert.Equal(2, Placed("ground"));
        Assert.Equal(0, Placed(Constant.TAG_CARRIER));

        bool wrapped = false;
        // A patch counts as wrapped when its y rises by more than 1000 in a single step, meaning
        // it jumped back to the top.
        for (int i = 0; i < 300; i++)
        {
            float y = first.getY();
            Engine.Step();
            wrapped |= first.getY() > y + 1000;
        }
        Assert.True(wrapped);
        // After a wrap, carriers are on carrier points. The enemy counter has grown by at least
        // the two tanks plus every placed carrier.
        Assert.True(Placed(Constant.TAG_CARRIER) > 0);
        Assert.True(Constant.GroundEnemyCount >= count + 2 + Placed(Constant.TAG_CARRIER));

        // Steps in blocks of 50, up to 100 blocks, until the rail has a child, which is taken as
        // the spawned train.
        for (int i = 0; i < 100 && rail.transform.childCount == 0; i++)
            Engine.Step(50);
        Transform train = rail.transform.GetChild(0);
        Assert.Equal(Vector3.zero, train.localPosition);
        // A new train has its AnimatedSprite child inactive.
        Assert.False(train.FindChild("AnimatedSprite").gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Layout4"));
        // With horizontal flip on, at least one layout has a negative x scale. If all five scales
        // were 1 the sum would be 5.
        float flips = 0;
        foreach (Transform layout in first.transform)
            flips += layout.localScale.x;
        // Layout4 is still found by name, so the layouts are reused rather than destroyed.
        Assert.True(flips < 5);
    }

    [Fact]
    public void SpawnStopStartBossStopEpisode3RestartAndSpeedChanges()
    {
        EnvironmentControllerScript ecs = Ground();
        EnvironmentItem patch = ecs.GetComponentInChildren<EnvironmentItem>();
        // With spawning stopped, the patch scrolls down past -400 without wrapping.
        ecs.stopEnvironmentSpawining();
        Engine.Step(200);
        Assert.True(patch.getY() < -400);
        // Restarting spawning moves the patch back above 1000 within four steps.
        ecs.startEnviromentSpwaining();
        Engine.Step(4);
        Assert.True(patch.getY() > 1000);

        // Stopping creation lets the patch scroll out. After 160 steps its y no longer changes.
        ecs.stopEnvironmentCreation();
        Engine.Step(160);
        float y = patch.getY();
        Engine.Step(20);
        Assert.Equal(y, patch.getY());

        // The episode-3 spawn places the patch at once at (240, 400, -1), and it then scrolls down
        // below 400.
        ecs.EnviromentSpawnEp3();
        Assert.Equal(new Vector3(240, 400, -1), patch.transform.localPosition);
        Engine.Step(20);
        Assert.True(patch.getY() < 400);

        patch.Y_SPEED = 800;
        patch.maxSpeedLimit = 1120;
        // The coroutine is started on the patch itself. The test expects speed to reach the 1120
        // cap and later settle at 720.
        patch.StartCoroutine(patch.SpeedUpParallex(3, 0));
        Engine.Step(275);
        Assert.Equal(1120, patch.Y_SPEED);
        Engine.Step(150);
        Assert.Equal(720, patch.Y_SPEED);
    }

    [Fact]
    public void OccupiedGroundPointsAreSkipped()
    {
        EnvironmentControllerScript ecs = Controller();
        // The busy point already has a child named "Tank", so the single queued tank must go to
        // the free point.
        GameObject busy = Obj("ground");
        Obj("Tank", busy.transform);
        GameObject free = Obj("ground");
        ecs.EnemySpawner.groundEnemies.Enqueue(new EnemyDefinition { enemyPrefab = Unit("Tank") });
        ecs.SpawnGroundUnits(Constant.Theater.LAND, new System.Collections.Generic.List<GameObject> { busy, free });
        Assert.Equal(1, busy.transform.childCount);
        Assert.NotNull(free.transform.GetChild(0).GetComponent<EnemyScript>());
    }

    static GameObject Player(float x, float y)
    {
        // Player helper: tagged with the player tag so the enemy scripts tested below can aim at
        // it.
        GameObject player = Obj("Player", null, x, y);
        player.tag = Constant.TAG_PLAYER;
        return player;
    }

    static PlayerBullet Shot()
    {
        // A prefab carrying PlayerBullet, used as the bullet for cannons built in these tests.
        return Engine.Prefab("Shot").AddComponent<PlayerBullet>();
    }

    static Cannon Gun(GameObject g)
    {
        Cannon cannon = g.AddComponent<Cannon>();
        cannon.bulletPrefab = Shot();
        // The cannon starts disabled so the tests see the schedule or spawner enable it.
        cannon.enabled = false;
        return cannon;
    }

    [Fact]
    public void SuciderHomesAndIsRecycledOnceOutAndTanksFollowWaypoints()
    {
        Player(240, 30);
        GameObject p = Engine.Prefab("Sucider");
        p.AddComponent<EnemyScript>();
        SuciderMovementScript prefab = p.AddComponent<SuciderMovementScript>();
        // Pooling the prefab lets the test check below that a finished sucider is recycled.
        ObjectPool.CreatePool(prefab);
        SuciderMovementScript s = ObjectPool.Spawn(prefab, new Vector3(100, 800, 0));
        Engine.Step(8);
        Vector3 pos = s.transform.position;
        Assert.True(s.gameObject.activeSelf);
        // Spawned at (100, 800) with the player at (240, 30), the sucider has moved right and down
        // toward the player.
        Assert.True(pos.y < 800 && pos.x > 100);
        for (int i = 0; i < 500 && s.gameObject.activeSelf; i++)
            Engine.Step();
        // Once the sucider deactivates itself, the pool hands back the same instance.
        Assert.Same(s, ObjectPool.Spawn(prefab));

        GameObject path = Obj("Path");
        Obj("P0", path.transform);
        Obj("P1", path.transform, 100, 0);
        Obj("P2", path.transform, 200, 100);
        GroundEnemyMoveWayPoints tank = Obj("Tank").AddComponent<GroundEnemyMoveWayPoints>();
        // The waypoints are P0 (0, 0), P1 (100, 0) and P2 (200, 100); after 400 steps the tank is
        // within 10 of P2.
        tank.WayPointObject = path.transform;
        tank.Speed = 100;
        Engine.Step(400);
        Assert.True(Vector3.Distance(new Vector3(200, 100, 0), tank.transform.position) < 10);
    }

    [Fact]
    public void GunsTurnTowardThePlayerAndFireOnlyWhenAligned()
    {
        GameObject player = Player(400, 100);
        // Guns 0 and 1 share the player's y of 100. Gun 2 sits directly below the player at x 400.
        Cannon[] cannons = { Obj("Gun", null, 100, 100).AddComponent<Cannon>(), Obj("Gun", null, 100, 100).AddComponent<Cannon>(), Obj("Gun", null, 400, 0).AddComponent<CannonForPrefabBullet>() };
        foreach (Cannon c in cannons)
        {
            c.isFiredByPlayer = false;
            c.bulletPrefab = Shot();
            c.mBulletPattern = Constant.Bullet_Pattern.FOLLOW;
        }
        // Only gun 0 uses AIM_AND_SHOOT; the other two keep FOLLOW.
        cannons[0].mBulletPattern = Constant.Bullet_Pattern.AIM_AND_SHOOT;
        cannons[0].gameObject.AddComponent<GunRotationScript>();
        cannons[1].gameObject.AddComponent<GunRotationScriptMultipleCannons>().canons = new[] { cannons[1] };
        cannons[2].gameObject.AddComponent<GunRotationScriptPrefabCannon>();

        Engine.Step(3);
        // Aligned with the player, both rotating guns fire, so a PlayerBullet exists. Gun 2,
        // aiming straight up, keeps up = Vector3.up.
        Assert.True(cannons[0].isTriggerOn && cannons[1].isTriggerOn);
        Assert.NotNull(Object.FindObjectOfType<PlayerBullet>());
        Assert.Equal(Vector3.up, cannons[2].transform.up);

        // Moving the player above the guns breaks their alignment. They stop firing while they
        // turn, and gun 0's y angle is partway round.
        player.transform.position = new Vector3(100, 400, 0);
        Engine.Step(2);
        Assert.False(cannons[0].isTriggerOn || cannons[1].isTriggerOn);
        Assert.InRange(cannons[0].transform.localEulerAngles.y, 70, 89);
    }

    [Fact]
    public void CannonSchedulesFollowTheirTimes()
    {
        GameObject g = Obj("Turret");
        // The turret stays inactive while it is configured and is switched on only when every
        // component is in place.
        g.SetActive(false);
        Cannon cannon = Gun(g);
        TimeTriggerController schedule = g.AddComponent<TimeTriggerController>();
        // Trigger times {2, 1} with a start delay of 1 give the on, off, on pattern checked at
        // 100, 160 and 210 steps.
        schedule.triggerTime = new float[] { 2, 1 };
        schedule.startDelay = 1;
        g.AddComponent<StartingAnimationHandler>().cannon = cannon;
        g.SetActive(true);
        Engine.Step(100);
        Assert.True(cannon.isTriggerOn);
        Engine.Step(60);
        Assert.False(cannon.isTriggerOn || cannon.enabled);
        Engine.Step(50);
        Assert.True(cannon.isTriggerOn && cannon.enabled);
        // Deactivating the object switches the trigger off at once, with no step.
        g.SetActive(false);
        Assert.False(cannon.isTriggerOn);
    }

    [Fact]
    public void TeleportFadesOutJumpsToSourcePointsAndFadesIn()
    {
        GameObject source = Obj("Points");
        for (int i = 1; i <= 3; i++)
            Obj("P", source.transform, 10 * i, 10 * i);
        GameObject g = Obj("Ghost");
        tk2dSprite sprite = g.AddComponent<tk2dSprite>();
        g.AddComponent<Collider>();
        TeleportScript teleport = g.AddComponent<TeleportScript>();
        teleport.source = source;
        Engine.Step(10);
        // After ten steps the object has not moved yet, but its sprite is already fading.
        Assert.True(g.transform.position == Vector3.zero && sprite.color.a < 1);
        Engine.Step(250);
        // After 250 more steps the counter i is 3 and the object sits on one of the points with
        // its collider back on.
        Assert.Equal(3, teleport.i);
        Assert.Contains(g.transform.position, new[] { new Vector3(10, 10, 0), new Vector3(20, 20, 0), new Vector3(30, 30, 0) });
        Assert.True(g.collider.enabled);
    }

    [Fact]
    public void CarrierPicksAPathAndRunwaySideAndMovesOverScatteredPoints()
    {
        GameObject paths = Obj("Paths");
        for (int p = 0; p < 2; p++)
        {
            GameObject path = Obj("Path" + p, paths.transform);
            for (int i = 0; i < 4; i++)
                Obj("P", path.transform, 100 * i, 100);
        }
        GameObject carrier = Obj("Carrier");
        GameObject runway = Obj("Runway1", carrier.transform);
        runway.AddComponent<CarrierSpawnerScript>();
        RandomMovement move = carrier.AddComponent<RandomMovement>();
        move.time = 0.01f;
        carrier.AddComponent<SpaceCarrierScript>().source = paths;
        carrier.AddComponent<SourceRandomizer>();
        Engine.Step(5);
        Transform points = move.source.transform;
        // The runway is mirrored (x scale -1) when Path1 is picked and not mirrored for Path0.
        Assert.Equal(points.name == "Path1" ? -1 : 1, runway.transform.localScale.x);
        // The end points keep their positions. The middle ones are scattered by 100 to 199 units,
        // point 1 on x and point 2 on y.
        Assert.Equal(new Vector3(0, 100, 0), points.GetChild(0).position);
        Assert.Equal(new Vector3(300, 100, 0), points.GetChild(3).position);
        Assert.InRange(Mathf.Abs(points.GetChild(1).position.x), 100, 199);
        Assert.InRange(Mathf.Abs(points.GetChild(2).position.y - 100), 100, 199);
        Assert.Contains(carrier.transform.position, points.Cast<Transform>().Select(t => t.position));
    }

    [Fact]
    public void FlightPathSpeedsUpWhenItsTimeIsShortened()
    {
        GameObject path = Obj("Path");
        // The path points are at x 0, 100 and 200 on y 0.
        for (int i = 0; i < 3; i++)
            Obj("P", path.transform, 100 * i, 0);
        RandomMovement move = Obj("Heli", null, 50, 50).AddComponent<RandomMovement>();
        move.source = path;
        move.time = 4;
        // The path is used as given and starts at its first point, so the start at (50, 50) does
        // not matter.
        move.useSourceAsPath = move.startFromFirstPoint = true;
        Engine.Step(51);
        // With time 4, after 51 steps the heli is at x ≈ 50, between the first two points.
        Assert.Equal(50, move.transform.position.x, 2);
        // Shortening the time mid-flight speeds the heli up, and it reaches the end point (200, 0,
        // 0) within 40 steps.
        move.time = 1;
        Engine.Step(40);
        Assert.Equal(new Vector3(200, 0, 0), move.transform.position);
    }

    [Fact]
    public void Ep9DeathSpreadsItsItemsWhichFlashFireAndGo()
    {
        // The container and its child are matched by name; the child is named after the LEFT enum
        // value.
        GameObject patterns = Obj("SourceContainer");
        GameObject left = Obj(Constant.EnemyMovePattern.LEFT.ToString(), patterns.transform);
        Obj("P", left.transform, 200, 300);
        Obj("P", left.transform, 250, 300);
        GameObject spawner = Obj("Spawner");
        // The item is a child of the spawner at local x 50. It starts inactive and carries a
        // disabled cannon.
        GameObject item = Obj("Item", spawner.transform, 50, 0);
        item.SetActive(false);
        item.AddComponent<tk2dSprite>();
        Cannon cannon = Gun(item);
        item.AddComponent<Ep9DeathSpawnedItemContoller>();
        Ep9DeathSpawnerContoller death = spawner.AddComponent<Ep9DeathSpawnerContoller>();
        death.objsToActivate = new[] { item.transform };
        Engine.Step(3);
        Vector3 from = spawner.transform.position;
        // AnimationEnded is what releases the items; home is read just after it, as the item's
        // target position.
        death.AnimationEnded();
        Vector3 home = item.transform.position;
        Engine.Step();
        // On the first step the item starts near the spawner; 60 steps later it has settled at
        // home.
        Assert.True(Vector3.Distance(from, item.transform.position) < 5);
        Engine.Step(60);
        Assert.True(Vector3.Distance(home, item.transform.position) < 0.01f);
        // After arriving the item has a fade animation. It fires after 80 more steps and is
        // destroyed 20 steps after that.
        Assert.NotNull(item.GetComponent<FadeInAndOutAnimation>());
        Engine.Step(80);
        Assert.True(cannon.enabled);
        Engine.Step(20);
        // A destroyed object compares equal to null through the overloaded == operator.
        Assert.True(item == null);
    }

    [Fact]
    public void CloudsHoldDriftAndComeBackReshuffled()
    {
        CloudHandler clouds = Obj("Clouds").AddComponent<CloudHandler>();
        for (int i = 0; i < 10; i++)
            Obj("Cloud", clouds.transform);
        // A negative speed moves the clouds down; the delays and the 50 visibility chance govern
        // hold and reshuffle.
        clouds.speed = -1000;
        clouds.startDelay = 1;
        clouds.iterationDelay = 1;
        clouds.cloudVisibiltyChance = 50;
        // For 40 steps the clouds hold at 0. Then they drift below -900, and 50 steps later they
        // are back at 0.
        Engine.Step(40);
        Assert.Equal(0, clouds.transform.position.y);
        Engine.Step(60);
        Assert.True(clouds.transform.position.y < -900);
        Engine.Step(50);
        Assert.Equal(0, clouds.transform.position.y);
        // The count includes the Clouds transform itself, so 2 to 10 means between one and nine
        // clouds remain.
        Assert.InRange(clouds.GetComponentsInChildren<Transform>().Length, 2, 10);
    }
}
