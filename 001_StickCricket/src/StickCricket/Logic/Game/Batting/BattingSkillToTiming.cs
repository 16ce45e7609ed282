/*
 * Pairs a skill difference with the timing range BatterStats uses for it.
 */
using System;

namespace StickCricket.Logic.Game.Batting
{
    [Serializable]
    public class BattingSkillToTiming
    {
        public int SkillDiferenceFromBatting;
        public float TotalTimingRange;        
    }
}
