/*
 * Keeps one shared tally of kills, score and XP for the mission in play, created on first request.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The current mission's tally of kills, score and XP; StartNewMission begins a fresh one.
    /// </summary>
    public class Scorecard
    {
        private static Scorecard INSTANCE;

        public int EnemiesKilled;
        private int score;
        private int xp;

        public static Scorecard GetInstance()
        {
            if(INSTANCE == null)
            {
                INSTANCE = new Scorecard();
            }
            return INSTANCE;
        }

        public static void StartNewMission()
        {
            // Replaces the instance rather than clearing it, so a Scorecard fetched earlier keeps
            // its old totals.
            INSTANCE = new Scorecard();
        }

        public void AddScore(int points)
        {
            // Points are added as given; a negative value lowers the score.
            score += points;
        }

        public void AddXP(int points)
        {
            xp += points;
        }

        public int GetScore()
        {
            return score;
        }

        public int GetXP()
        {
            return xp;
        }
    }
}
