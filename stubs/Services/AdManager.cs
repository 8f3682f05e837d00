// Plain stand-in of the ads service: records the placements asked to be shown.
using System.Collections.Generic;

public class AdManager
{
    public static List<string> ShownPlacements = new List<string>();

    public static void ShowPHContent(string placement)
    {
        ShownPlacements.Add(placement);
    }
}
