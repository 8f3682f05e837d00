/*
 * Builds the gameplay player side, then tests the helicopter loadout, model rebuilds, drag flight,
 * the end-of-level sequence and boss part damage. Rig creates a level object, a root with a light,
 * rocket and bomb prefabs, a joystick, a rocket button and a player holding four helicopter
 * models. Each model has two rocket pods and four extra-slot cannons. The player stays inactive
 * until every field is wired, so its start-up code runs in the first Engine.Step with a complete
 * setup. Selections are written to PlayerPrefs before a Rig is built, and the test resets the
 * engine between loadouts.
 */
using UnityEngine;
using Xunit;

/// <summary>The gameplay scene's player side: the heli with four models (pods, extra slots), joystick, rocket button, Root.</summary>
internal class Rig
{
    public GameObject Player, Stick, RocketButton;
    public PlayerEntity Entity;
    public JoystickMovement Move;
    public PlayerBullet Rocket;

    /// <summary>
    /// Parents the object first and then sets its world position, so x and y are not relative to
    /// the parent.
    /// </summary>
    public static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject[] Slots(GameObject heli, string name)
    {
        // A holder at (240, 100) with four slots at x 230, 235, 240 and 245.
        GameObject holder = Go(name, heli, 240, 100);
        GameObject[] slots = new GameObject[4];
        for (int i = 0; i < 4; i++)
            slots[i] = Go(name + i, holder, 230 + i * 5, 100);
        return slots;
    }

    /// <summary>The results screen behind a UIManager.</summary>
    public static UIManager Results(out FailCompleteUIManager panel)
    {
        // The results panel starts inactive, so a test can check that it appears only at the end.
        GameObject p = Go("FailComplete");
        p.SetActive(false);
        panel = p.AddComponent<FailCompleteUIManager>();
        panel.Title = Go("Title", p).AddComponent<TextMesh>();
        panel.Score = Go("Score", p).AddComponent<TextMesh>();
        panel.XP = Go("XP", p).AddComponent<TextMesh>();
        panel.Gold = Go("Gold", p).AddComponent<TextMesh>();
        panel.Cash = Go("Cash", p).AddComponent<TextMesh>();
        // An empty array, so there are no per-enemy count lines to fill.
        panel.Counts = new TextMesh[0];
        UIManager ui = Go("UI").AddComponent<UIManager>();
        ui.FailComplete = panel;
        return ui;
    }

    public Rig()
    {
        Go("Level").AddComponent<LevelActivationScript>();
        GameObject root = Go("Root");
        Go("Directional light", root).AddComponent<Light>();
        GameObject rocket = Engine.Prefab("Rocket");
        Go("Fire Spray", rocket);
        rocket.AddComponent<Collider>();
        Rocket = rocket.AddComponent<PlayerBullet>();
        GameObject bomb = Engine.Prefab("Bomb");
        bomb.AddComponent<Collider>();
        bomb.AddComponent<BombScript>();
        Stick = Go("JoyStick");
        CNJoystick stick = Stick.AddComponent<CNJoystick>();
        RocketButton = Go("RocketButton");
        FireCannonsOnButtonPress fire = RocketButton.AddComponent<FireCannonsOnButtonPress>();
        // The rocket button's fire component is given the button item that lives on the same
        // object.
        fire.Button = RocketButton.AddComponent<tk2dUIItem>();

        Player = Go("Player", null, 240, 100);
        Player.tag = "Player";
        // Inactive while components are added and fields are filled; activated at the end of the
        // constructor.
        Player.SetActive(false);
        Player.AddComponent<Collider>();
        Player.AddComponent<PlayerCollisionScript>();
        Entity = Player.AddComponent<PlayerEntity>();
        // The main gun is a child of the player at the player's own position.
        Entity.mCannon = Go("Gun", Player, 240, 100).AddComponent<Cannon>();
        Entity.rockets = fire;
        Entity.misslePrefabs = new PlayerBullet[] { Rocket };
        Entity.bombPrefabs = new GameObject[] { bomb };
        Entity.bombModelPrefabs = new GameObject[] { Engine.Prefab("BombModel") };
        Entity.helicopters = new GameObject[4];
        Entity.HeliParent = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Four helicopter models start inactive and also serve as HeliParent entries.
            GameObject heli = Entity.helicopters[i] = Go("Heli" + i, Player, 240, 100);
            heli.SetActive(false);
            Entity.HeliParent[i] = heli.transform;
            GameObject pods = Go("RocketPods", heli, 240, 100);
            Go("PodL", pods, 230, 100).AddComponent<Cannon>();
            Go("PodR", pods, 250, 100).AddComponent<Cannon>();
            // Each model's "ExtraSlots" group has four cannons, which the loadout test finds by
            // that name.
            foreach (GameObject slot in Slots(heli, "ExtraSlots"))
                slot.AddComponent<Cannon>();
        }
        Transform tutorialPods = Entity.helicopters[0].transform.FindChild("RocketPods");
        // The tutorial pods are PodL and PodR of model 0.
        Entity.TutorialRocketPods = new Cannon[] { tutorialPods.GetChild(0).GetComponent<Cannon>(), tutorialPods.GetChild(1).GetComponent<Cannon>() };
        // The named slot arrays use model 0 for LittleBird, 3 for Apache and 1 for Kawasaki.
        Entity.LittleBird_RegularSlot = Slots(Entity.helicopters[0], "Regular");
        Entity.Apache_RegularSlot = Slots(Entity.helicopters[3], "Regular");
        Entity.Apache_MissleExtraSlot = Slots(Entity.helicopters[3], "Missiles");
        Entity.Apache_BombExtraSlot = Slots(Entity.helicopters[3], "Bombs");
        Entity.Kawasaki_RegularSlot = Slots(Entity.helicopters[1], "Regular");
        Entity.Kawasaki_MissleExtraSlot = Slots(Entity.helicopters[1], "Missiles");

        Move = Player.AddComponent<JoystickMovement>();
        Move._Joystick = stick;
        Move.LowerBound = Go("Lower", null, 20, 50).transform;
        // Drag movement is bounded between (20, 50) and (460, 700). RotationOffset's 20 shows as
        // the tilt angle in the flight test.
        Move.UpperBound = Go("Upper", null, 460, 700).transform;
        Move.RotationOffset = new Vector2(10, 20);
        Root = root.AddComponent<PlayerControlScript>();
        // Only movement is listed as a control unless a test replaces this array.
        Root.controls = new Behaviour[] { Move };
        // Activating last lets the player's start-up run with every field already set.
        Player.SetActive(true);
    }

    /// <summary>
    /// Set by the constructor.
    /// </summary>
    public PlayerControlScript Root;
}

public class PlayerTests : SceneTest
{
    [Fact]
    public void HeliSetup_ArmsTheChosenApache()
    {
        PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.APACHE);
        WorkshopUIManager.ExtraSlot[] loadout = { WorkshopUIManager.ExtraSlot.MISSLE, WorkshopUIManager.ExtraSlot.BOMB,
            WorkshopUIManager.ExtraSlot.NONE, WorkshopUIManager.ExtraSlot.MISSLE };
        for (int i = 0; i < 4; i++)
            PlayerPrefs.SetInt("ExtraSlot" + (WorkshopUIManager.SlotType)i, (int)loadout[i]);
        Rig rig = new Rig();
        Engine.Step();

        // Choosing the Apache shows model 3 and hides model 0.
        Assert.True(rig.Entity.helicopters[3].activeSelf);
        Assert.False(rig.Entity.helicopters[0].activeSelf);
        Transform slots = rig.Entity.helicopters[3].transform.FindChild("ExtraSlots");
        // The four rocket cannons include extra slots 0 and 3, and all fire the Rocket prefab.
        Assert.Equal(4, rig.Entity.rockets.cannons.Count);
        Assert.Contains(slots.GetChild(0).GetComponent<Cannon>(), rig.Entity.rockets.cannons.ToArray());
        Assert.Contains(slots.GetChild(3).GetComponent<Cannon>(), rig.Entity.rockets.cannons.ToArray());
        foreach (Cannon c in rig.Entity.rockets.cannons)
            Assert.Same(rig.Rocket, c.bulletPrefab);
        Assert.True(rig.Entity.HasBombs());
        // The Apache setup is expected to give this speed vector and a clip size of 4 on the
        // tutorial pods.
        Assert.Equal(new Vector2(600, 450), rig.Move.SpeedVector);
        Assert.Equal(4, rig.Entity.TutorialRocketPods[1].clipSize);
        // 4 regular rockets, slot 1 rocket, slot 2 bomb, slot 4 rocket: the empty slot 3 gets no model.
        Assert.Equal(7, rig.Entity.DynamicWeapons.Count);
        // The first spawned model's Fire Spray child is switched off.
        Assert.False(rig.Entity.DynamicWeapons[0].transform.FindChild("Fire Spray").gameObject.activeSelf);

        // With no rocket chosen, missile slots get neither a cannon nor a model; the bomb stays.
        Engine.Reset();
        // After the reset the rocket choice is NONE and the heli and slot preferences are written
        // again.
        PlayerPrefs.SetInt("SelectedRocket", (int)WorkshopUIManager.RocketType.NONE);
        PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.APACHE);
        for (int i = 0; i < 4; i++)
            PlayerPrefs.SetInt("ExtraSlot" + (WorkshopUIManager.SlotType)i, (int)loadout[i]);
        rig = new Rig();
        Engine.Step();
        Assert.Empty(rig.Entity.rockets.cannons);
        Assert.Single(rig.Entity.DynamicWeapons);
        Assert.True(rig.Entity.HasBombs());

        // A Kawasaki with a rocket in slot 1 and slot 2 empty: 4 regular rockets and slot 1's.
        Engine.Reset();
        PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.KAWASAKI);
        PlayerPrefs.SetInt("ExtraSlot" + WorkshopUIManager.SlotType.SLOT1, (int)WorkshopUIManager.ExtraSlot.MISSLE);
        rig = new Rig();
        Engine.Step();
        Assert.Equal(3, rig.Entity.rockets.cannons.Count);
        Assert.Equal(5, rig.Entity.DynamicWeapons.Count);
    }

    [Fact]
    public void HeliView_RebuildKeepsOnlyLiveLittleBirdModelsAtSlotScale()
    {
        Rig rig = new Rig();
        // Model 0 is scaled to 2 and its regular slots to 0.5.
        rig.Entity.helicopters[0].transform.localScale = Vector3.one * 2;
        foreach (GameObject slot in rig.Entity.LittleBird_RegularSlot)
            slot.transform.localScale = Vector3.one * 0.5f;
        Engine.Step();
        // HeliView is called after the first step; the next step finishes the rebuild.
        rig.Entity.HeliView(StoreUIManager.StoreHeliType.LITTLEBIRD);
        Engine.Step();

        Assert.Equal(4, rig.Entity.DynamicWeapons.Count);
        foreach (GameObject model in rig.Entity.DynamicWeapons)
        {
            Assert.True(model != null);
            // Four models survive at the slot's local scale 0.5, unaffected by the parent's scale
            // of 2.
            Assert.Equal(Vector3.one * 0.5f, model.transform.localScale);
        }
    }

    [Fact]
    public void Flight_DragMovesAndTiltsWithinBoundsLiftLevelsOut()
    {
        Rig rig = new Rig();
        Engine.Step();
        Input.SetAxis("Horizontal", -1);
        // Ten steps of full left move x from 240 to 180 and tilt the heli by -20 on y.
        Engine.Step(10);
        Assert.Equal(180, rig.Player.transform.position.x, 3);
        Assert.Equal(-20, Mathf.DeltaAngle(0, rig.Player.transform.localRotation.eulerAngles.y), 3);
        Engine.Step(40);
        // Forty more steps bring x close to the lower bound of 20.
        Assert.InRange(rig.Player.transform.position.x, 14, 20);

        Input.SetAxis("Horizontal", 0);
        // With no input the tilt returns to 0 and y stays at 100.
        Engine.Step(60);
        Assert.Equal(0, Mathf.DeltaAngle(0, rig.Player.transform.localRotation.eulerAngles.y), 3);
        Assert.Equal(100, rig.Player.transform.position.y, 3);

        rig.Entity.minPosLimits = new Vector2(20, 50);
        rig.Entity.maxPosLimits = new Vector2(460, 700);
        // setMovement with huge deltas is clamped to the entity's limits, giving (460, 50).
        rig.Entity.setMovement(1000, -1000);
        Assert.Equal(new Vector3(460, 50, 0), rig.Player.transform.localPosition);

        // Carried by a parent 100 above, a drag moves it within the parent, at the same height.
        rig.Player.transform.parent = Rig.Go("Carrier", null, 0, 100).transform;
        Input.SetAxis("Horizontal", -1);
        Engine.Step(2);
        Assert.Equal(50, rig.Player.transform.position.y, 3);
        Assert.True(rig.Player.transform.position.x < 460);
    }

    [Fact]
    public void LevelEnd_LastBossPartStopsHeldRocketsSavesCoinsFliesOffThenShowsResults()
    {
        Constant.CURRENT_EP = 1;
        // Level 12 is set so the boss path below ends the level; it is reset at the end because it
        // is static.
        Constant.CURRENT_LVL = 12;
        PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial();
        Rig rig = new Rig();
        // Rockets are added to the controls so the test can check that the level end disables
        // them.
        rig.Root.controls = new Behaviour[] { rig.Move, rig.Entity.rockets };
        GameObject path = Rig.Go("Path");
        Rig.Go("P0", path);
        Rig.Go("P1", path, 240, 400);
        Rig.Go("P2", path, 240, 800);
        // The flight-off path runs from the origin through (240, 400) to (240, 800).
        PlayerLevelEndingAnimation end = rig.Player.AddComponent<PlayerLevelEndingAnimation>();
        end.thruster = Rig.Go("Thruster", rig.Player);
        end.source = path;
        FailCompleteUIManager panel;
        BaseBossScript boss = Rig.Go("Boss").AddComponent<BaseBossScript>();
        boss._UIManager = Rig.Results(out panel);
        // Health 32 x 50 x percentage: the left part takes 4 rockets, the right one 8.
        foreach (float x in new[] { 230f, 250f })
        {
            GameObject g = Rig.Go("Part", boss.gameObject, x, 400);
            g.AddComponent<Rigidbody>();
            g.AddComponent<Collider>().size = new Vector3(10, 20, 1);
            g.AddComponent<TankPartCollision>().healthPercentage = x < 240 ? 0.025f : 0.05f;
        }
        // The 25 collected coins should be saved as gold when the level ends.
        rig.Player.GetComponent<PlayerCollisionScript>().capturedCoins = 25;
        Engine.Step();
        // Down holds the rocket button, so the pods keep firing at the parts.
        rig.Entity.rockets.Down();

        Engine.Step(100);
        // After 100 steps the boss still stands and no gold has been saved.
        Assert.True(rig.Move.enabled);
        Assert.Equal(0, PlayerPreferenceManager.GetGold());
        Engine.Step(40);
        // By 140 steps the last part has fallen. Collider and controls are off, the held pods have
        // stopped, and the coins are saved.
        Assert.False(rig.Player.collider.enabled);
        Assert.False(rig.Move.enabled);
        foreach (Cannon pod in rig.Entity.rockets.cannons)
            Assert.False(pod.isTriggerOn);
        Assert.Equal(25, PlayerPreferenceManager.GetGold());

        Engine.Step(60);
        // The player flies off along the path; the results panel appears only after more steps,
        // titled MISSION COMPLETE.
        Assert.True(rig.Player.transform.position.y > 300);
        Assert.False(panel.gameObject.activeSelf);
        Engine.Step(50);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("MISSION COMPLETE", panel.Title.text);
        Constant.CURRENT_LVL = 1;
    }

    static Collider Shot(bool byPlayer)
    {
        // A shot at (100, 100) with damage 30, flagged as a player or enemy bullet.
        PlayerBullet shot = Rig.Go("Shot", null, 100, 100).AddComponent<PlayerBullet>();
        shot.isPlayerBullet = byPlayer;
        shot.DAMAGE = 30;
        return shot.gameObject.AddComponent<Collider>();
    }

    [Fact]
    public void BossHead_HurtOnlyOnceClawsAreGoneThenHiddenByItsDeathEvents()
    {
        Constant.CURRENT_EP = 1;
        Constant.CURRENT_LVL = 1;
        GameObject blast = Engine.Prefab("Blast");
        // The blast's clip has three frames. The events on frames 1 and 2 drive hiding the head
        // and ending the animation.
        tk2dSpriteAnimation library = blast.AddComponent<tk2dSpriteAnimation>();
        tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
        clip.frames = new tk2dSpriteAnimationFrame[] { new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame() };
        clip.frames[1].eventInfo = "DisbleRenderOfParent";
        clip.frames[2].eventInfo = "AnimationEnded";
        library.clips = new tk2dSpriteAnimationClip[] { clip };
        tk2dSpriteAnimator animator = blast.AddComponent<tk2dSpriteAnimator>();
        animator.Library = library;

        GameObject head = Rig.Go("Head", null, 240, 500);
        head.AddComponent<Rigidbody>();
        head.AddComponent<Collider>().size = new Vector3(40, 40, 1);
        GameObject claws = Rig.Go("Claws", head);
        GameObject claw = Rig.Go("Claw", claws);
        TankPartCollision part = head.AddComponent<TankPartCollision>();
        part.isHead = true;
        part.deathAnimation = animator;
        // The non-public Claw field gets the claws container, whose active child guards the head.
        typeof(TankPartCollision).GetField("Claw", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(part, claws);
        int destroyed = 0;
        System.Action onDestroyed = delegate { destroyed++; };
        // The static event is removed in finally so a failure cannot leave the handler attached
        // for other tests.
        TankPartCollision.onPartDestroyedEvent += onDestroyed;
        try
        {
            Engine.Step();
            // Part health 10 x 50 x 0.1 = 50; the player's ship touching it costs 1 a step.
            PlayerCollisionScript player = Rig.Go("Player", null, 240, 500).AddComponent<PlayerCollisionScript>();
            player.tag = "Player";
            player.gameObject.AddComponent<Collider>();
            Engine.Step(3);
            // Three steps of contact take the player's health from 100 to 98.
            Assert.Equal(98, player.health);
            Object.Destroy(player.gameObject);

            // The enemy shot and the two player shots fired while the claw is active cause no
            // damage.
            part.OnTriggerEnter(Shot(false));
            part.OnTriggerEnter(Shot(true));
            part.OnTriggerEnter(Shot(true));
            claw.SetActive(false);
            part.OnTriggerEnter(Shot(true));
            part.OnTriggerEnter(Shot(true));
            Assert.Equal(0, destroyed);
            // With the claw inactive, the third player shot destroys the head and raises the event
            // exactly once.
            part.OnTriggerEnter(Shot(true));
            Assert.Equal(1, destroyed);
            Engine.Step(10);
            Assert.False(head.activeSelf);
            // Ten steps let the blast events hide the head and remove the animator.
            Assert.Null(Object.FindObjectOfType<tk2dSpriteAnimator>());
        }
        finally
        {
            TankPartCollision.onPartDestroyedEvent -= onDestroyed;
        }
    }

    [Fact]
    public void GroupPart_ReportsOnlyPlayerShotsAndWearsShieldFirst()
    {
        GameObject arm = Rig.Go("Arm", null, 240, 500);
        arm.AddComponent<Rigidbody>();
        arm.AddComponent<Collider>();
        GroupCollisionScript part = arm.AddComponent<GroupCollisionScript>();
        part.PartId = Constant.Boss3Parts.LEFT_CLAW;
        string hits = "";
        System.Action<Constant.Boss3Parts, float> onHit = delegate (Constant.Boss3Parts id, float damage) { hits += id + ":" + damage + " "; };
        GroupCollisionScript.onBulletHit += onHit;
        try
        {
            // The enemy shot is not reported; the player shot is reported with the part id and its
            // damage of 30.
            part.OnTriggerEnter(Shot(false));
            part.OnTriggerEnter(Shot(true));
            Assert.Equal("LEFT_CLAW:30 ", hits);

            PlayerCollisionScript player = Rig.Go("Player", null, 240, 500).AddComponent<PlayerCollisionScript>();
            player.tag = "Player";
            player.maxShield = 1;
            player.enableSheild();
            player.gameObject.AddComponent<Collider>();
            Engine.Step(4);
            // A one-point shield is used up by the contact before health drops to 98.
            Assert.Equal(0, player.getCurrentSheild());
            Assert.Equal(98, player.health);
        }
        finally
        {
            GroupCollisionScript.onBulletHit -= onHit;
        }
    }
}
