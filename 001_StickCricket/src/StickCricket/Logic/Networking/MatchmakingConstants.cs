/*
 * Defines the string keys under which a hosted game publishes its matchmaking properties and
 * builds that property map when the game is created. MatchMaker and GameComparerByTrophies read
 * the same keys back and parse the values as numbers.
 */
using StickCricket.Logic.Game;
using StickCricket.Logic.Meta.Data.Stadiums;
using System;
using System.Collections.Generic;

namespace StickCricket.Logic.Networking
{
    public static class MatchmakingConstants
    {
        public const string StadiumIDKey = "StadiumID";
        public const string MatchmakingFirstWaveTimekey = "MatchMakingFirstWaveTime";
        public const string TargetTrophyCountKey = "TargetTrophyCount";
        public const string SearchBelowTargetKey = "AmountToSearchBelowTarget";
        public const string SearchAboveTargetKey = "AmountToSearchAboveTarget";
        public const string FirstSearchSweepModifierKey = "FirstSearchSweepModifier";
        public const string SecondSearchSweepModifierKey = "SecondSearchSweepModifier";

        public static Dictionary<string, string> GetGameCreationProperties(GameSettings gameSettings, DateTime matchCreationTime, MatchmakingData matchMakingData)
        {
            // The first wave ends five seconds after creation and is stored as DateTime ticks, so
            // the current time that MatchMaker compares against must use the same tick scale and
            // clock as matchCreationTime.
            DateTime firstWaveTime = matchCreationTime.AddSeconds(5);

            // Every value is written with ToString and later parsed back as uint, long or short,
            // so each must stay within its parse type's range.
            return new Dictionary<string, string>
            {
                { StadiumIDKey, gameSettings.StadiumData.ID.ToString() },

                { MatchmakingFirstWaveTimekey, firstWaveTime.Ticks.ToString() },
                { TargetTrophyCountKey, matchMakingData.TargetTrophyCount.ToString() },
                { SearchBelowTargetKey, matchMakingData.TrophySearchAmountBelowTarget.ToString() },
                { SearchAboveTargetKey, matchMakingData.TrophySearchAmountAboveTarget.ToString() },
                { FirstSearchSweepModifierKey, matchMakingData.FirstSearchSweepModifier.ToString() },
                { SecondSearchSweepModifierKey, matchMakingData.SecondSearchSweepModifier.ToString() }
            };
        }
    }
}
