/*
 * Scene tests for visual effect components. Each test builds bare game objects through a small
 * generic helper and attaches the component under test. It then advances the engine a fixed number
 * of steps with Engine.Step and checks colours, angles, scales, positions or enabled flags. Every
 * asserted value is tied to the step count used, so changing a count means changing its range.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    /// <summary>
    /// Creates a new GameObject with the given name and returns the T component added to it. The
    /// constraint limits T to Component types so AddComponent&lt;T&gt; applies.
    /// </summary>
    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    [Fact]
    public void SpritesFadeInAndTheLogoGlares()
    {
        tk2dSprite sprite = Make<tk2dSprite>("sprite");
        // The fade is given its sprites explicitly and does not look them up itself; only this one
        // sprite is expected to change.
        FadeInAllSprites fade = Make<FadeInAllSprites>("fade");
        fade.sprites = new[] { sprite };
        tk2dSprite logo = Make<tk2dSprite>("logo");
        // The glare goes on the logo sprite's own object, so the colour checks below read that
        // sprite.
        logo.gameObject.AddComponent<LogoGlare>();

        // After five steps the fade is partway done and still enabled. The glare has lowered only
        // the logo's red channel; its alpha stays exactly 1.
        Engine.Step(5);
        Assert.InRange(sprite.color.a, 0.15f, 0.25f);
        Assert.True(fade.enabled);
        Assert.InRange(logo.color.r, 0.85f, 0.95f);
        Assert.Equal(1f, logo.color.a);

        // Thirty steps in total are enough for the fade to finish. It disables its own component
        // once alpha has reached 1.
        Engine.Step(25);
        Assert.False(fade.enabled);
        Assert.True(sprite.color.a >= 1);
    }

    [Fact]
    public void ObjectsRotateScaleScrollAndFollowTheirTweenPath()
    {
        RotorRotation rotor = Make<RotorRotation>("rotor");
        // Rotor and spinner turn by the same fraction of their speed in ten steps, which is why
        // the two angle ranges differ by half. The rotor goes negatively (360 - 20 = 340), the
        // spinner positively (50 → 10).
        rotor.RotorRotationSpeed = 100;
        Make<RotateSpinner>("spinner").speed = 50;
        ScaleTimedShift grow = Make<ScaleTimedShift>("grow");
        TestParallaxMovement layer = Make<TestParallaxMovement>("layer");
        AnimateTweenUsingPositionArray path = Make<AnimateTweenUsingPositionArray>("path");
        // Index 1 of this array is the point (0, 50, 0), the target passed to MoveToPostion below.
        path.positionTarget = new[] { new Vector3(10, 0, 0), new Vector3(0, 50, 0) };

        // The tween is started before any step, so its progress is measured from the same start as
        // the rotations.
        path.MoveToPostion(1, true, 0.1f);
        Engine.Step(10);
        Assert.InRange(rotor.transform.eulerAngles.z, 339.9f, 340.1f);
        Assert.InRange(GameObject.Find("spinner").transform.eulerAngles.z, 9.9f, 10.1f);
        // The scale and parallax objects need no setup; their defaults alone give these readings
        // after ten steps.
        Assert.InRange(grow.transform.localScale.y, 0.15f, 0.17f);
        Assert.InRange(layer.transform.position.z, 19.9f, 20.1f);

        Engine.Step(15);
        // Fifteen more steps leave the object between the two points on y, so the tween is still
        // in progress.
        Assert.InRange(path.transform.localPosition.y, 15f, 35f);
        Engine.Step(40);
        // Forty more steps finish the tween. The object ends exactly on the target point and is
        // deactivated.
        Assert.False(path.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 50, 0), path.transform.localPosition);
    }

    [Fact]
    public void LevelColourAndTextureFitTheSprites()
    {
        tk2dSprite tinted = Make<tk2dSprite>("tinted");
        // Created with new rather than AddComponent, so only its colour method is exercised, not
        // any per-frame behaviour.
        SpriteGroupColorPerLevel group = new SpriteGroupColorPerLevel();
        group.sprites = new[] { tinted };
        group.colors = new[] { Color.white, Color.red };
        // Level 2 selects the second colour, red; the test treats levels as counting from 1.
        group.ApplyColorForLevel(2);
        Assert.Equal(Color.red, tinted.color);

        tk2dSprite baseSprite = Make<tk2dSprite>("base");
        baseSprite.size = new Vector3(200, 100, 0);
        // A 200×100 sprite over a 400×400 texture gives scale factors 200/400 = 0.5 and 100/400 =
        // 0.25.
        baseSprite.gameObject.AddComponent<TextureTestScript>().tex = new Texture2D(400, 400);
        Engine.Step();
        // The quad is looked up by the name "Sprite", so it is the object the texture script
        // created on its first step.
        Transform quad = GameObject.Find("Sprite").transform;
        Assert.Equal(new Vector3(0.5f, 0.25f, 1), quad.localScale);
        Assert.Equal(-1f, quad.position.z);
    }

    [Fact]
    public void APausePanelMarksThePauseShown()
    {
        UIManagerComponent panel = Make<PauseCallbacks>("pause").gameObject.AddComponent<UIManagerComponent>();
        // Time is stopped first so the assertion below shows OnAppear putting the game time scale
        // back.
        Time.timeScale = 0;
        panel.OnAppear();
        Assert.True(Constant.IsShowingPause);
        Assert.Equal(Constant.GAME_TIMESCALE, Time.timeScale);
        // OnDisappear clears the shared pause flag that OnAppear set.
        panel.OnDisappear();
        Assert.False(Constant.IsShowingPause);
    }

    [Fact]
    public void PrototypeHeliStrafesWithinBoundsAndFiresAtItsRate()
    {
        GameObject ground = new GameObject("Ground");
        HeliMovement heli = Make<HeliMovement>("Heli");
        heli.Ground = ground.transform;
        heli.Speed = 100;
        heli.XBound = 5;
        // The bullet is tagged so fired copies can be counted by tag; it gets a Rigidbody so their
        // velocity can be read.
        GameObject bullet = Engine.Prefab("Bullet");
        bullet.tag = "bullet";
        bullet.AddComponent<Rigidbody>();
        heli.gameObject.AddComponent<HeliShoot>().Bullet = bullet.transform;
        // Full right input and a held fire button stay set for all 40 steps.
        Input.SetAxis("Horizontal", 1);
        Input.SetButton("Fire1", true);

        Engine.Step(40);
        // The x position has hit XBound 5 and stopped there. Forward motion gives z 80 while the
        // ground, moved separately, is at 100.
        Assert.Equal(new Vector3(5, 0, 80), heli.transform.position);
        Assert.Equal(100f, ground.transform.position.z);
        GameObject[] shots = GameObject.FindGameObjectsWithTag("bullet");
        // Ten shots in 40 steps is the firing rate the test expects. The first shot travels
        // straight along z at 1000.
        Assert.Equal(10, shots.Length);
        Assert.Equal(new Vector3(0, 0, 1000), shots[0].GetComponent<Rigidbody>().velocity);
    }
}
