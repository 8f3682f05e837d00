/*
 * Computes end-of-mission rewards from the shared Scorecard and the level in Constant.CURRENT_LVL,
 * through one lazily created instance. Winning doubles the score and adds boss-level XP. Levels
 * divisible by 4, and level 30, give larger gold and cash. Gold is granted at most once per level,
 * which is recorded in player preferences.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class RewardSystem
	{
		private static RewardSystem INSTANCE;

		private RewardSystem()
		{

		}

		public static RewardSystem GetInstance()
		{

			if(INSTANCE == null)
			{
				INSTANCE = new RewardSystem();
			}

			return INSTANCE;
		}

		public int GetMissionScore(bool hasWon)
		{

			if(hasWon)
			{
				// The doubling here feeds GetCashReward, which halves it again on a win.
				return Scorecard.GetInstance().GetScore() * 2;
			}

			return Scorecard.GetInstance().GetScore();
		}

        public int GetXPReward(bool hasWon)
        {
            int xpReward = Scorecard.GetInstance().GetXP();

            if (hasWon)
            {
                //add the boss level xp
                xpReward += GetBossLevelXP();
            }

            return xpReward;
        }//end method

        public int GetBossLevelXP()
        {
            // Only these eight levels give boss XP; every other level returns 0.
            int lvl = Constant.CURRENT_LVL;
            switch (lvl)
            {
                case 4:
                    return 35;

                case 8:
                    return 40;

                case 12:
                    return 45;

                case 16:
                    return 50;

                case 20:
                    return 55;

                case 24:
                    return 60;

                case 28:
                    return 65;

                case 30:
                    return 70;
            }
            return 0;
        }//end method

		public int GetGoldReward(bool HasWon)
		{
			if(!HasWon)
			{
				return 0;
			}

			// This check comes before the flag is set, so a level won before the tutorial can
			// still pay gold later.
			if(PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial() == false)
			{
				return 0;
			}

			if(PlayerPreferenceManager.GetHasAwardedGold(Constant.CURRENT_LVL))
			{
				return 0;
			}
			// The flag is saved before the amount is returned, so a second call for the same level
			// returns 0.
			PlayerPreferenceManager.SetHasAwardedGold(Constant.CURRENT_LVL,true);

			if(Constant.CURRENT_LVL % 4 == 0 || Constant.CURRENT_LVL == 30)
			{
				return 8;
			}

			return 4;
		}//end method

		public int GetCashReward(bool hasWon)
		{
			float CashReward = 0;
			if(Constant.CURRENT_LVL % 4 == 0 || Constant.CURRENT_LVL == 30)
			{
				CashReward = GetMissionScore(hasWon);

				if(hasWon)
				{
					// Halving undoes the doubling from GetMissionScore, so a win and a loss pay
					// the same cash: a score of 100 on level 8 gives 200 / 2 * 0.5 = 50 either
					// way.
					CashReward = CashReward / 2f;
					CashReward = CashReward * 0.5f; //need more than double loss
				}
				else
				{
					CashReward = CashReward * 0.5f;
				}

				return (int) (CashReward);
				
			}else{
			
				CashReward = GetMissionScore(hasWon);
				
				if(hasWon)
				{
					CashReward = CashReward / 2f;
					CashReward = CashReward * 0.1f; //need more than double loss
				}
				else
				{
					CashReward = CashReward * 0.1f;
				}
			}


			// The cast truncates: a score of 15 on a normal level gives 1.5, returned as 1.
			return (int) (CashReward);
		}//end method



	}
}
