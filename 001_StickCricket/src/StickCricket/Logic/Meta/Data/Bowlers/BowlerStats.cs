/*
 * Counts, for each of three displayed bowler stats, how many card levels up to a given level carry
 * an upgrade. It does this by counting the non-empty display strings in the per-level entries. The
 * three public methods differ only in which display field they pass to the shared counter.
 */
using System;
using System.Collections.Generic;

namespace StickCricket.Logic.Meta.Data.Bowlers
{
    /// <summary>
    /// A bowler's stats per card level; Entries[0] is level 1.
    /// </summary>
    public class BowlerStats
    {
        public uint ID;
        public List<BowlerStatsEntry> Entries;

        public int GetUpgradeNumberForSpeed(int cardLevel)
        {
            return countUpgrades(cardLevel, x => x.BallSpeedRange_Display);
        }

        public int GetUpgradeNumberForTiming(int cardLevel)
        {
            return countUpgrades(cardLevel, x => x.Timing_Display);
        }

        public int GetUpgradeNumberForSpecialBallProbability(int cardLevel)
        {
            return countUpgrades(cardLevel, x => x.SpecialBallProbability_Display);
        }

        /// <summary>
        /// Counts the levels up to cardLevel whose entry shows an upgrade of the stat.
        /// </summary>
        private int countUpgrades(int cardLevel, Func<BowlerStatsEntry, string> display)
        {
            int count = 0;
            // Stops at cardLevel or at the end of Entries, whichever comes first, so a level above
            // the table counts only the entries that exist, and a cardLevel of zero or below
            // returns 0. For example, cardLevel 3 checks Entries[0] to Entries[2]. Entries must be
            // set, since its Count is read.
            for (int i = 0; i < cardLevel && i < Entries.Count; i++)
            {
                if (!string.IsNullOrEmpty(display(Entries[i]))) count++;
            }

            return count;
        }
    }

    public class BowlerStatsEntry
    {
        public uint Level;
        public uint CardCost;
        public uint CardUpgrade;
        public uint CardProbability;
        public int Fast;
        public int Medium;
        public int Slow;
        public int FingerSpin;
        public int InSwing;
        public int Timing;
        public int SpecialBallProbability;
        public int StockBall1Probability;
        public int StockBall2Probability;
        public int StockBall3Probability;
        public int StockBall4Probability;
        public string BallSpeedRange_Display;
        public string Timing_Display;
        public string SpecialBallProbability_Display;
    }
}
