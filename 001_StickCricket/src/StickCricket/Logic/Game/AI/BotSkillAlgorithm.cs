/*
 * Picks a bot's score type by a weighted draw. The skill level used is the meta data entry whose
 * SkillDifference is nearest the given one, and its seven chances are walked in the order out, 0,
 * 1, 2, 3, 4, 6.
 */
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bots;
using StickCricket.Logic.Utility;
using Tech.General;

namespace StickCricket.Logic.Game.AI
{
    public class BotSkillAlgorithm
    { 
        public static ScoreType GetScoreTypeForBotSkill(int skillDifference)
        {
            BotSkillLevel botSkillLevel = GetBestSkillBotLevelForDifference(skillDifference);
            
            uint totalChance = botSkillLevel.OutChance;
            totalChance += botSkillLevel.ZeroChance;
            totalChance += botSkillLevel.OneChance;
            totalChance += botSkillLevel.TwoChance;
            totalChance += botSkillLevel.ThreeChance;
            totalChance += botSkillLevel.FourChance;
            totalChance += botSkillLevel.SixChance;

            // The draw runs from 1 to the sum, and each check adds the next chance, so a type wins
            // when the draw is at or below its running total. With out 10, zero 20 and one 30, a
            // draw of 25 exceeds 10 but not 30, so it gives Zero.
            var randomChance = Random.NextInt(1, (int)totalChance + 1);
            int totalChanceCheck = (int)botSkillLevel.OutChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.Wicket;
            }

            totalChanceCheck += (int)botSkillLevel.ZeroChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.Zero;
            }

            totalChanceCheck += (int) botSkillLevel.OneChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.One;
            }

            totalChanceCheck += (int)botSkillLevel.TwoChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.Two;
            }

            totalChanceCheck += (int) botSkillLevel.ThreeChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.Three;
            }
            
            totalChanceCheck += (int)botSkillLevel.FourChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.Four;
            }

            totalChanceCheck += (int)botSkillLevel.SixChance;

            if (randomChance <= totalChanceCheck)
            {
                return ScoreType.Six;
            }

            // Reached only if the draw exceeds the full sum.
            return ScoreType.Zero;
        }

        /// <summary>
        /// An exact match returns at once. Otherwise a later entry replaces the current best only
        /// when it is strictly closer, so ties keep the earlier one. AllBotSkillLevels must not be
        /// empty, since index 0 is read at the end.
        /// </summary>
        private static BotSkillLevel GetBestSkillBotLevelForDifference(int skillDifference)
        {
            var closestIndex = 0;

            for (int i = 0; i < MetaData.Instance.AllBotSkillLevels.Count; i++)
            {
                if (MetaData.Instance.AllBotSkillLevels[i].SkillDifference == skillDifference)
                    return MetaData.Instance.AllBotSkillLevels[i];

                if (System.Math.Abs(MetaData.Instance.AllBotSkillLevels[closestIndex].SkillDifference - skillDifference) > System.Math.Abs(MetaData.Instance.AllBotSkillLevels[i].SkillDifference - skillDifference))
                {
                    closestIndex = i;
                }
            }

            return MetaData.Instance.AllBotSkillLevels[closestIndex];
        }

    }
}
