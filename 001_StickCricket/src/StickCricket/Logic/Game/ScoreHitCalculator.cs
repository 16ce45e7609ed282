/*
 * Converts how far a hit travelled into a score band by comparing the distance with the current
 * stadium's three distance thresholds.
 */
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Stadiums;

namespace StickCricket.Logic.Game
{
    public class ScoreHitCalculator
    {
        public ScoreHitCalculator()
        {
        }

        public ScoreType GetScoreForDistance(Meta.Data.Stadiums.Stadium currentStadium, float distance)
        {
            // Thresholds are tested from the largest down with strict greater-than. With
            // thresholds 10, 20 and 30, a distance of 25 gives Two, exactly 30 also gives Two, and
            // anything at or below DistanceForScore1 gives Zero.
            if (distance > currentStadium.DistanceForScore3)
            {
                return ScoreType.Three;
            }

            if (distance > currentStadium.DistanceForScore2)
            {
                return ScoreType.Two;
            }

            if (distance > currentStadium.DistanceForScore1)
            {
                return ScoreType.One;
            }

            return ScoreType.Zero;
        }
    }
}
