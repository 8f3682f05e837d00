using UnityEngine;

/// <summary>
/// The mission result screen: won or failed, the mission score, three counts and the rewards,
/// which are paid into the player's store as they are shown.
/// </summary>
public class FailCompleteUIManager : UIManagerComponent
{
    public enum WinFailContext { WIN, FAIL }

    public TextMesh Title;
    public TextMesh Score;
    public TextMesh[] Counts;
    public TextMesh XP;
    public TextMesh Gold;
    public TextMesh Cash;

    public void SetResults(int missionScore, int a, int b, int c, int xp, int gold, int cash, WinFailContext context)
    {
        Title.text = context == WinFailContext.WIN ? "MISSION COMPLETE" : "MISSION FAILED";
        Score.text = missionScore.ToString();
        int[] counts = { a, b, c };
        for(int i = 0; i < Counts.Length; i++)
        {
            Counts[i].text = counts[i].ToString();
        }
        XP.text = xp.ToString();
        Gold.text = gold.ToString();
        Cash.text = cash.ToString();
        PlayerPreferenceManager.AddXP(xp);
        PlayerPreferenceManager.AddGold(gold);
        PlayerPreferenceManager.AddCash(cash);
    }
}
