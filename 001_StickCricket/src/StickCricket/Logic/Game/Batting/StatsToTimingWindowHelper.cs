/*
 * Measures how a bat compares with a bowler for one delivery. The bat's stat for the delivery's
 * ball type, plus the special boost on special shots, has the bowler's timing stat subtracted from
 * it. Both are looked up in MetaData by card ID and 1-based level.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;

namespace StickCricket.Logic.Game.Batting
{
    public static class StatsToTimingWindowHelper
    {
        
        /// <summary>
        /// Example: a bat Fast stat of 7 against a bowler Timing of 4 on a fast ball gives 3. A
        /// negative result means the bowler's stat is higher.
        /// </summary>
        public static int GetSkillDifference(BowlingAction bowlAction, uint bowlerCardID, int bowlerLevel, uint batCardID, int batLevel, bool isSpecialShot = false)
        {
            Card bowlerCard = MetaData.Instance.CardsData[bowlerCardID];

            StickCricket.Logic.Meta.Data.Bowlers.Bowler Bowler = MetaData.Instance.Bowlers[bowlerCard.ItemID];
            // Levels start at 1, so the entry index is the level minus one.
            StickCricket.Logic.Meta.Data.Bowlers.BowlerStatsEntry bowlerStats = MetaData.Instance.BowlerStats[bowlerCard.ItemID].Entries[bowlerLevel - 1];
            int bowlStat = bowlerStats.Timing;
            
            Card batterCard = MetaData.Instance.CardsData[batCardID];
            StickCricket.Logic.Meta.Data.Bats.BatStatsEntry batStats = MetaData.Instance.BatStats[batterCard.ItemID].Entries[batLevel - 1];
            
            int batStat = 0;

            switch (bowlAction.BallType)
            {
                case BallType.Fast:
                    batStat = batStats.Fast;
                    break;

                case BallType.Medium:
                    batStat = batStats.Medium;
                    break;

                case BallType.Slow:
                    batStat = batStats.Slow;
                    break;

                case BallType.InSwing:
                    batStat = batStats.InSwing;
                    break;

                case BallType.OutSwing:
                    batStat = batStats.OutSwing;
                    break;

                case BallType.Finger:
                    batStat = batStats.FingerSpin;
                    break;

                case BallType.Wrist:
                    batStat = batStats.WristSpin;
                    break;

                // Ball types without a case leave batStat at 0, so the result is minus the
                // bowler's timing.
                default:
                    break;
            }

            if(isSpecialShot) { 
                batStat += batStats.SpecialBoost;
            }

            return batStat - bowlStat;
        }
    }
}
