/*
 * Exercises the weapon scripts by building bare GameObjects and stepping the engine: rocket pods
 * behind their button, bombs, pickups, secondary and emo cannons, an enemy turret, and a cannon
 * that is held back until enabled. Shots come from prefabs carrying ShotCounter, so each test can
 * compare spawn counts. Static events such as Cannon.OnReloading and
 * TankPartCollision.onPartDestroyedEvent are subscribed inside try and removed in finally, so
 * handlers do not outlive a test. Player builds a disabled PlayerEntity with a single bomb prefab
 * and a Root/Directional light whose brightness the bomb flash raises.
 */
using System;
using DTO;
using UnityEngine;
using Xunit;

/// <summary>Counts the shots spawned from a prefab that carries it (each spawn enables it).</summary>
public class ShotCounter : MonoBehaviour
{
    /// <summary>
    /// Static and shared by all tests, which is workable only because test parallelization is
    /// disabled and the constructor zeroes it.
    /// </summary>
    public static int Spawned;

    void OnEnable()
    {
        // It counts on enable rather than on creation, so a shot that is reused is counted each
        // time it is spawned again.
        Spawned++;
    }
}

/// <summary>Rockets, bombs, pickups and secondary weapons, on the game's own scripts.</summary>
public class WeaponTests : SceneTest
{
    public WeaponTests()
    {
        // Zeroed per test, since the counter would otherwise carry over from earlier tests.
        ShotCounter.Spawned = 0;
    }

    /// <summary>
    /// The constraint lets the same helper build SecondryEmo shots as well as plain bullets.
    /// </summary>
    static T Shot<T>(string name, float damage) where T : PlayerBullet
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.AddComponent<ShotCounter>();
        prefab.AddComponent<tk2dSprite>();
        T bullet = prefab.AddComponent<T>();
        bullet.DAMAGE = damage;
        return bullet;
    }

    /// <summary>
    /// Each pod gets its own 20-damage Rocket prefab, so shots from different pods are separate
    /// objects that are all counted.
    /// </summary>
    static Cannon Pod(string name, Vector3 position, int clipSize)
    {
        Cannon pod = new GameObject(name).AddComponent<Cannon>();
        pod.transform.position = position;
        pod.bulletPrefab = Shot<PlayerBullet>("Rocket", 20);
        pod.clipSize = clipSize;
        return pod;
    }

    /// <summary>
    /// The tag is also used as the object's name.
    /// </summary>
    static EnemyScript Enemy(string tag, Vector3 position)
    {
        GameObject enemy = new GameObject(tag);
        enemy.tag = tag;
        enemy.transform.position = position;
        enemy.AddComponent<DeathAnimation>();
        return enemy.AddComponent<EnemyScript>();
    }

    static PlayerEntity Player()
    {
        GameObject root = new GameObject("Root");
        GameObject light = new GameObject("Directional light");
        light.transform.parent = root.transform;
        // 0.2 is the baseline intensity; the bomb test expects the flash to raise it.
        light.AddComponent<Light>().intensity = 0.2f;
        GameObject bomb = Engine.Prefab("Bomb");
        bomb.AddComponent<Collider>();
        bomb.AddComponent<BombScript>();
        PlayerEntity player = new GameObject("Heli").AddComponent<PlayerEntity>();
        // Only its bomb bay and pickups are used here, so its Start (heli setup) stays off.
        player.enabled = false;
        player.bombPrefabs = new[] { bomb };
        // The player sits at (100, 300), so the bomb starts near the tank placed at (110, 310).
        player.transform.position = new Vector3(100, 300, -10);
        return player;
    }

    [Fact]
    public void RocketButtonFiresActivePodsWhileHeldAndReloadsAfterAClip()
    {
        FireCannonsOnButtonPress button = new GameObject("RocketButton").AddComponent<FireCannonsOnButtonPress>();
        button.Button = new GameObject("Button").AddComponent<tk2dUIItem>();
        Cannon pod = Pod("Pod", new Vector3(100, 100, 0), 4);
        Cannon stowed = Pod("Stowed", new Vector3(120, 100, 0), 4);
        // The stowed pod stays in the button's list while inactive, and the test expects it never
        // to fire.
        stowed.gameObject.SetActive(false);
        button.cannons.Add(pod);
        button.cannons.Add(stowed);
        int reloads = 0;
        Action reloading = () => reloads++;
        Cannon.OnReloading += reloading;
        try
        {
            button.Down();
            Engine.Step(10);
            // A second press while firing must not start a second, faster loop.
            button.Down();
            Engine.Step(40);
            // Four shots is one clip of 4 from the active pod only, followed by exactly one
            // reload, despite the second press.
            Assert.Equal(4, ShotCounter.Spawned);
            Assert.Equal(1, reloads);
            Assert.False(stowed.isTriggerOn);
            PlayerBullet rocket = GameObject.FindObjectOfType<PlayerBullet>();
            Assert.True(rocket.isPlayerBullet);
            // The rocket has climbed above the pod's y of 100.
            Assert.True(rocket.transform.position.y > 100);

            button.Up();
            // After release, 150 more frames spawn nothing.
            Engine.Step(150);
            Assert.Equal(4, ShotCounter.Spawned);
        }
        finally
        {
            Cannon.OnReloading -= reloading;
        }
    }

    [Fact]
    public void BombFallsOnWhatLiesUnderItAndFlashesTheSky()
    {
        PlayerEntity player = Player();
        EnemyScript tank = Enemy("enemy", new Vector3(110, 310, 0));
        // The far enemy, at (400, 600), lies outside the blast and must keep its health.
        EnemyScript far = Enemy("enemy", new Vector3(400, 600, 0));
        tank.CurrentHealth = far.CurrentHealth = 250;
        Constant.CURRENT_EP = Constant.CURRENT_LVL = 1;
        GameObject bossPart = new GameObject("Claw");
        bossPart.tag = "BossPart";
        // The boss part at (90, 290) lies near the drop point and is expected to raise the
        // part-destroyed event once.
        bossPart.transform.position = new Vector3(90, 290, 0);
        TankPartCollision part = bossPart.AddComponent<TankPartCollision>();
        int partsDestroyed = 0;
        Action destroyed = () => partsDestroyed++;
        TankPartCollision.onPartDestroyedEvent += destroyed;
        try
        {
            Engine.Step();
            // No bomb slot: the drop is past the bomb count and nothing falls.
            player.fireBomb();
            Engine.Step();
            Assert.Null(GameObject.FindObjectOfType<BombScript>());

            // This gives one bomb slot; firing it leaves the bombs not full.
            player.SetBombCountForTutorial();
            player.fireBomb();
            Assert.False(player.AreBombsFull());
            Engine.Step(10);
            Light sky = GameObject.Find("Root").transform.FindChild("Directional light").GetComponent<Light>();
            Assert.True(sky.intensity > 0.2f);
            // After 10 frames the sky is already brighter, but the tank is not yet hurt: damage
            // comes only when the bomb lands.
            Assert.Equal(250, tank.CurrentHealth);

            Engine.Step(50);
            // By 60 frames the near tank has lost BOMB_DAMAGE, the far one none, and the bomb
            // object is gone.
            Assert.Equal(250 - Constant.BOMB_DAMAGE, tank.CurrentHealth);
            Assert.Equal(250, far.CurrentHealth);
            Assert.Equal(1, partsDestroyed);
            Assert.Null(GameObject.FindObjectOfType<BombScript>());
        }
        finally
        {
            TankPartCollision.onPartDestroyedEvent -= destroyed;
        }
    }

    [Fact]
    public void EachPickupReachesItsEffect()
    {
        PlayerEntity player = Player();
        PlayerCollisionScript body = player.gameObject.AddComponent<PlayerCollisionScript>();
        HUDHandler hud = new GameObject("HUD").AddComponent<HUDHandler>();
        hud.player = player;
        hud.playerCollision = body;
        hud.healthBar = new GameObject("HealthBar").transform;
        player.hudHandler = hud;
        player.mCannon = Pod("Gun", new Vector3(100, 100, 0), 0);

        // A secondary-weapon pickup records that weapon as bought, with a count of 1.
        player.pickUpUpgrade(new Pickup { isSecondaryWeaponUpgrade = true, mSecondaryWeaponType = Constant.Player_Secondary_Weapon_Type.Bomb });
        Assert.Equal(1, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb));
        player.pickUpUpgrade(new Pickup { isSecondaryWeaponUpgrade = true, mSecondaryWeaponType = Constant.Player_Secondary_Weapon_Type.Shield });
        Assert.Equal(body.maxShield, body.getCurrentSheild());
        // The Health pickup that follows brings health to 70, and the bar's x scale to 0.7, that
        // is 70 out of 100.
        body.damagePlayer(150);
        player.pickUpUpgrade(new Pickup { mType = Constant.PICK_UP.Health });
        Assert.Equal(70, body.health);
        Assert.Equal(0.7f, hud.healthBar.localScale.x, 3);
        player.pickUpUpgrade(new Pickup { mType = Constant.PICK_UP.Shield });
        Assert.Equal(body.maxShield, body.getCurrentSheild());
        // Cash and gold are read first, so the checks compare differences rather than absolute
        // totals.
        int cash = PlayerPreferenceManager.GetCash(), gold = PlayerPreferenceManager.GetGold();
        player.pickUpUpgrade(new Pickup { mType = Constant.PICK_UP.Cash, mValue = 250 });
        player.pickUpUpgrade(new Pickup { mType = Constant.PICK_UP.Coins, mValue = 7 });
        Assert.Equal(cash + 250, PlayerPreferenceManager.GetCash());
        Assert.Equal(gold + 7, PlayerPreferenceManager.GetGold());

        player.SetBombCountForTutorial();
        player.fireBomb();
        // One bomb is spent, then a Bomb pickup fills the slots again.
        player.pickUpUpgrade(new Pickup { mType = Constant.PICK_UP.Bomb });
        Assert.True(player.AreBombsFull());

        player.pickUpUpgrade(new Pickup { mType = Constant.PICK_UP.Bullet_Count });
        player.mCannon.triggerOn();
        Engine.Step();
        // After a Bullet_Count pickup, a single frame of firing spawns 2 shots.
        Assert.Equal(2, ShotCounter.Spawned);
    }

    [Fact]
    public void BonusWeaponEndsAfterItsTimeAndTheStoredLaserComesBackOnTheLeftOnly()
    {
        // The stored weapon choice is the laser, and the test expects only the left gun to use it.
        PreferenceManager.SetSelectedWeapon(Constant.Player_Secondary_Weapon_Type.Lazer);
        GameObject heli = new GameObject("Heli");
        heli.transform.position = new Vector3(200, 100, 0);
        SecondaryCannon left = Secondary(heli, false);
        SecondaryCannon right = Secondary(heli, true);

        // After 52 frames the left gun fires shots at 1300 damage, although the prefab was built
        // with 1, so the cannon sets the damage.
        Engine.Step(52);
        Assert.True(left.isTriggerOn);
        Assert.False(right.isTriggerOn);
        Assert.Equal(1300f, GameObject.FindGameObjectWithTag("shot").GetComponent<PlayerBullet>().DAMAGE);

        left.applySecondaryWEaponUpgrades(Constant.Player_Secondary_Weapon_Type.TrackerGun);
        right.applySecondaryWEaponUpgrades(Constant.Player_Secondary_Weapon_Type.TrackerGun);
        // The tracker bonus turns on the right gun as well.
        Assert.True(right.isTriggerOn);
        Engine.Step(100);
        // With no enemy to track, tracker shots (50 damage) fly straight up.
        foreach (GameObject shot in GameObject.FindGameObjectsWithTag("shot"))
        {
            // Tracker shots are told apart from laser shots by their 50 damage; they keep the
            // heli's x of 200.
            if (shot.GetComponent<PlayerBullet>().DAMAGE == 50f)
            {
                Assert.Equal(200f, shot.transform.position.x, 2);
                Assert.True(shot.transform.position.y >= 100);
            }
        }
        // A twin laser picked up 2 s into the tracker's bonus lasts its own 5 s, and its beam goes with it.
        left.LaserPrefab = Shot<PlayerBullet>("Laser", 1);
        left.applySecondaryWEaponUpgrades(Constant.Player_Secondary_Weapon_Type.TwinLaser);
        // At 50 frames a second (100 frames = 2 s, per the comment above), 160 frames is 3.2 s
        // into the twin laser's 5 s, and 260 frames is 5.2 s, just past its end.
        Engine.Step(160);
        Assert.Equal(Constant.Player_Secondary_Weapon_Type.TwinLaser, left.mWeaponType);
        GameObject beam = left.laserInstace.gameObject;
        Assert.True(beam.activeSelf);
        Assert.False(right.isTriggerOn);
        Engine.Step(100);
        Assert.Equal(Constant.Player_Secondary_Weapon_Type.Lazer, left.mWeaponType);
        Assert.True(left.isTriggerOn);
        // The beam object is destroyed when the twin laser ends.
        Assert.True(beam == null);

        // Off and on again before the pending shot: one loop, first shot after the start delay, then 10 a second.
        left.triggerOff();
        left.triggerOn();
        ShotCounter.Spawned = 0;
        Engine.Step(100);
        // 100 frames is 2 s; at 10 shots a second that gives about 20, while a second loop would
        // give about twice as many.
        Assert.InRange(ShotCounter.Spawned, 20, 22);
    }

    static SecondaryCannon Secondary(GameObject heli, bool rightSide)
    {
        GameObject gun = new GameObject(rightSide ? "Right" : "Left");
        gun.transform.parent = heli.transform;
        // The gun sits on the heli's origin, so its shots start at x 200.
        gun.transform.localPosition = Vector3.zero;
        SecondaryCannon cannon = gun.AddComponent<SecondaryCannon>();
        cannon.isOnRightSide = rightSide;
        cannon.isPlayerBullet = true;
        cannon.bulletPrefab = Shot<PlayerBullet>("Shot", 1);
        // The "shot" tag is what the test uses to find the bullets.
        cannon.bulletPrefab.gameObject.tag = "shot";
        return cannon;
    }

    [Fact]
    public void EmoCannonFiresPairsFromBothCannons()
    {
        // The emo prefab carries a FOLLOW pattern in its MetaInfo.
        SecondryEmo emo = Shot<SecondryEmo>("Emo", 30);
        emo.MetaInfo = new UnitMetaInfo { pattern = Constant.Bullet_Pattern.FOLLOW };
        GameObject factory = new GameObject("Factory");
        factory.tag = Constant.TAGS.BULLET_FACTORY;
        factory.AddComponent<BulletFactory>().secondryEmos = new[] { emo };
        GameObject heli = new GameObject("Heli");
        heli.transform.position = new Vector3(200, 100, 0);
        CannonSecondryEmo cannon = new GameObject("Emo cannon").AddComponent<CannonSecondryEmo>();
        cannon.transform.parent = heli.transform;
        cannon.leftCannon = new GameObject("L");
        cannon.leftCannon.transform.position = new Vector3(180, 100, 0);
        cannon.RightCannon = new GameObject("R");
        cannon.RightCannon.transform.position = new Vector3(220, 100, 0);

        // The cannon is asked for AIM_AND_SHOOT, yet it ends up with the prefab's FOLLOW pattern.
        cannon.triggerOn(Constant.Bullet_Pattern.AIM_AND_SHOOT, 0);
        Assert.Equal(Constant.Bullet_Pattern.FOLLOW, cannon.mBulletPattern);
        Engine.Step(52);
        // Two shots are one pair, from L and R.
        Assert.Equal(2, ShotCounter.Spawned);
        cannon.triggerOff();
        Engine.Step(20);
        // The pending pair still fires, then the chain ends.
        Assert.Equal(4, ShotCounter.Spawned);
    }

    [Fact]
    public void TurretShotsHurtThePlayerShieldFirstWhileItsScriptSetsTheTrigger()
    {
        GameObject player = new GameObject("Player");
        player.tag = Constant.TAG_PLAYER;
        player.transform.position = new Vector3(240, 100, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>().size = new Vector3(20, 20, 1);
        PlayerCollisionScript body = player.AddComponent<PlayerCollisionScript>();
        // The 30-point shield is turned on so hits reach it before health.
        body.maxShield = 30;
        body.enableSheild();
        // The turret sits at y 500, above the player at y 100, and fires as an enemy gun.
        Cannon gun = Pod("Turret", new Vector3(240, 500, 0), 0);
        gun.bulletPrefab.gameObject.AddComponent<Collider>();
        gun.isFiredByPlayer = false;
        gun.mBulletPattern = Constant.Bullet_Pattern.AIM_AND_SHOOT;
        // The test never calls triggerOn; GunRotationScript is what turns the trigger on.
        gun.gameObject.AddComponent<GunRotationScript>();

        Engine.Step(20);
        Assert.True(gun.isTriggerOn);
        int fired = ShotCounter.Spawned;
        Assert.True(fired > 0);
        PlayerBullet shot = GameObject.FindObjectOfType<PlayerBullet>();
        Assert.False(shot.isPlayerBullet);
        Assert.True(shot.transform.position.y < 500);
        Engine.Step(30);
        // The 20-damage rockets empty the 30 shield, and health ends at 90.
        Assert.Equal(0, body.getCurrentSheild());
        Assert.Equal(90, body.health);
        // No shot is left below y 80, just under the player's 20-unit box at y 100.
        Assert.DoesNotContain(GameObject.FindObjectsOfType<PlayerBullet>(), b => b.transform.position.y < 80);

        // With the player moved above the turret, at y 700, the trigger goes off and 50 more
        // frames spawn nothing.
        player.transform.position = new Vector3(240, 700, 0);
        Engine.Step(60);
        Assert.False(gun.isTriggerOn);
        fired = ShotCounter.Spawned;
        Engine.Step(50);
        Assert.Equal(fired, ShotCounter.Spawned);
    }

    [Fact]
    public void DisabledCannonHoldsFireUntilEnabled()
    {
        // A trigger pulled on a disabled cannon fires nothing until StartingAnimationHandler takes
        // over, which happens between frames 195 and 205.
        Cannon gun = Pod("Gun", new Vector3(240, 500, 0), 0);
        gun.enabled = false;
        gun.triggerOn();
        gun.gameObject.AddComponent<StartingAnimationHandler>().cannon = gun;
        Engine.Step(195);
        Assert.Equal(0, ShotCounter.Spawned);
        Engine.Step(10);
        Assert.True(ShotCounter.Spawned > 0);
    }
}
