/*
 * Converts a shot's ScoreType into points for head-to-head, where losing a wicket costs 5 points
 * from the running total.
 */
using System;

namespace StickCricket.Logic.Game.Scoring.Modes.HeadToHead
{
    internal class HeadToHeadScoreGenerator : IScoreGenerator
    {
        public int GenerateScore(ScoreType scoreType)
        {
            switch (scoreType)
            {
                case ScoreType.Wicket:
                    return -5;
                case ScoreType.Zero:
                    return 0;
                case ScoreType.One:
                    return 1;
                case ScoreType.Two:
                    return 2;
                case ScoreType.Three:
                    return 3;
                case ScoreType.Four:
                    return 4;
                case ScoreType.Six:
                    return 6;
                // None is rejected as an invalid argument, and any other unlisted enum value is
                // reported as not implemented.
                case ScoreType.None:
                    throw new ArgumentException("None is not a valid score type");
                default:
                    throw new NotImplementedException("Unexpected Score Type: " + scoreType);
            }
        }
    }
}
