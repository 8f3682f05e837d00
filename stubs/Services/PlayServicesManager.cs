// Plain stand-in of the Google Play achievements service: records the achievements unlocked.
using System.Collections.Generic;

public class PlayServicesManager
{
    public static List<string> UnlockedAchievements = new List<string>();

    public static void UnlockAchievement(string achievementKey)
    {
        UnlockedAchievements.Add(achievementKey);
    }
}
