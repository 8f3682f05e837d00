/*
 * Gathers the game's tag names, tuning numbers and enums, together with level state shared across
 * scripts. Helpers read stored preferences, compute angles, enemy health and plane prices, and
 * toggle the shared sound manager.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Game-wide constants, enums, mutable level state and small helpers.
/// </summary>
public static class Constant
{
    public const string TAG_PLAYER = "Player";
    public const string TAG_GROUND = "ground";
    public const string TAG_SEA = "sea";
    public const string TAG_CARRIER = "carrier";
    public const string TAG_TOWER = "tower";

    public const float BOMB_DAMAGE = 100f;
    public const float BOSS_STOPTIME = 3f;
    public const int FB_LIKE_CASH_REWARD = 500;
    public const float GAME_TIMESCALE = 1f;

    /// <summary>
    /// These are mutable and shared by all scripts; the example host sets both to 1 before building
    /// episode 1.
    /// </summary>
    public static int CURRENT_EP = 1;
    public static int CURRENT_LVL = 1;
    public static bool IS_BOSS_LEVEL;
    public static bool IsShowingPause;
    public static float BossHealth;
    public static int GroundEnemyCount;
    public static int BossScore;

    /// <summary>
    /// One SoundManager serves the whole game, created when the class is first used; handleSound
    /// flips its mute flag.
    /// </summary>
    private static SoundManager soundManager = new SoundManager();

    public class TAGS
    {
        public const string BULLET_FACTORY = "BulletFactory";
    }

    public enum Bullet_Pattern { STRAIGHT, AIM_AND_SHOOT, FOLLOW }

    public enum Sounds { FIRE1, FIRE3, FIRELAZER, PLAYERHIT }

    public enum PICK_UP { Bomb, Bullet_Count, Cash, Coins, Health, Shield }

    public enum PlayerPlane { Heli1, Heli2, Heli3, Heli4 }

    public enum Theater { LAND, SEA }

    public enum Boss3Parts { HEAD, LEFT_CLAW, RIGHT_CLAW }

    public enum BulletSprite { DEFAULT }

    public enum EnemyMovePattern { LEFT, RIGHT }

    /// <summary>
    /// None first, then the rows of SecondarySelectionHandler.WeaponsDetail in order (row = value - 1).
    /// </summary>
    public enum Player_Secondary_Weapon_Type
    {
        /// <summary>
        /// RocketI (1) is row 0 of the weapons table and GreenWave (15) is row 14.
        /// </summary>
        None,
        RocketI,
        TrackerGun,
        RocketII,
        LazerTracker,
        FlameThrower,
        Lazer,
        Bomb,
        Shield,
        Wingmen,
        TwinLaser,
        LaserBurst,
        LaserPallets,
        LaserWall,
        DiamondShot,
        GreenWave
    }

    /// <summary>
    /// Each read goes to PlayerPreferenceManager; nothing is kept here.
    /// </summary>
    public static StoreUIManager.StoreHeliType CachedSelectedHeli
    {
        get { return PlayerPreferenceManager.GetSelectedHelicopter(); }
    }

    public static bool CachedHasBeenThroughGameplayTutorial
    {
        get { return PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial(); }
    }

    public static Player_Secondary_Weapon_Type secondaryWeaponType
    {
        // The stored int is cast straight to the enum, so a stored 3 reads as RocketII.
        get { return (Player_Secondary_Weapon_Type)PreferenceManager.GetSelectedWeapon(); }
    }

    public static bool IsSeaLevel
    {
        // Returns false when no sea check is registered, so the delegate is called only when set.
        get { return EnvironmentItem.checkIsSeaEnviroment != null && EnvironmentItem.checkIsSeaEnviroment(); }
    }

    /// <summary>
    /// Angle in radians of the direction from origin to target.
    /// </summary>
    public static float getAngle(Vector3 target, Vector3 origin)
    {
        // Atan2 takes y then x and covers all four quadrants: target (3,4) from origin (0,0) gives
        // about 0.927 radians; Cannon multiplies by Mathf.Rad2Deg to get degrees.
        return Mathf.Atan2(target.y - origin.y, target.x - origin.x);
    }

    /// <summary>
    /// Per-frame wait for the movement coroutines.
    /// </summary>
    public static object _sync(MonoBehaviour owner)
    {
        return null;
    }

    public static int getScore()
    {
        return Scorecard.GetInstance().GetScore();
    }

    public static int getBossScore()
    {
        return BossScore;
    }

    /// <summary>
    /// Base enemy health for level index (episode - 1) * 10 + level: 10 at index 1, +2 a level.
    /// </summary>
    public static float getEnemyHealth(int levelIndex)
    {
        // Episode 2, level 3 gives index 13, so health is 8 + 26 = 34.
        return 8f + 2f * levelIndex;
    }

    public static int getPlaneUnlockPrice(PlayerPlane plane)
    {
        // Heli1, or any value not listed, costs nothing.
        switch(plane)
        {
        case PlayerPlane.Heli2:
            return 2000;
        case PlayerPlane.Heli3:
            return 5000;
        case PlayerPlane.Heli4:
            return 10000;
        }
        return 0;
    }

    public static SoundManager getSoundManager()
    {
        return soundManager;
    }

    public static void handleSound()
    {
        // Calling it twice leaves the mute state as it was.
        soundManager.IsMuted = !soundManager.IsMuted;
    }
}
