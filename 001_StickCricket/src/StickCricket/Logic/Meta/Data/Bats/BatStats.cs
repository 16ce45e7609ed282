/*
 * Holds one bat's stat rows, one per level, and counts how many of the first cardLevel rows carry
 * display text for timing or for special-shot probability. Both public counters use countUpgrades
 * and differ only in which display field they pass.
 */
using System;
using System.Collections.Generic;

namespace StickCricket.Logic.Meta.Data.Bats
{
    /// <summary>
    /// A bat's stats per card level; Entries[0] is level 1.
    /// </summary>
    public class BatStats
    {
        public uint ID;
        public List<BatStatsEntry> Entries;

        public int GetUpgradeNumberForTiming(int cardLevel)
        {
            return countUpgrades(cardLevel, x => x.Timing_Display);
        }

        public int GetUpgradeNumberForSpecialShot(int cardLevel)
        {
            return countUpgrades(cardLevel, x => x.SpecialShotProbability_Display);
        }

        /// <summary>
        /// Counts the levels up to cardLevel whose entry shows an upgrade of the stat.
        /// </summary>
        private int countUpgrades(int cardLevel, Func<BatStatsEntry, string> display)
        {
            int count = 0;
            // Reads Entries[0] to Entries[cardLevel-1] and stops early at the end of the list.
            // cardLevel 3 checks three entries, cardLevel 0 or less returns 0, and a level above
            // Entries.Count counts every entry.
            for (int i = 0; i < cardLevel && i < Entries.Count; i++)
            {
                // Any non-empty text counts once, whatever it says; null and empty both mean no
                // upgrade at that level.
                if (!string.IsNullOrEmpty(display(Entries[i]))) count++;
            }

            return count;
        }
    }

    public class BatStatsEntry
    {
        public uint UpgradeLevel;
        public uint CardCost;
        public uint CardUpgrade;
        public uint CardProbability;
        public int Fast;
        public int Medium;
        public int Slow;
        public int FingerSpin;
        public int WristSpin;
        public int InSwing;
        public int OutSwing;
        public int SpecialBoost;
        public int SpecialProbability;
        public int BotCardModifier;
        public string SpecialShotProbability_Display;
        public string Timing_Display;
    }
}
