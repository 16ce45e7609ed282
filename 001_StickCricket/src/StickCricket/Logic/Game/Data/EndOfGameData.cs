/*
 * Holds the winning player when a game ends.
 */
using StickCricket.Logic.Game.Scoring;

namespace StickCricket.Logic.Game.Data
{
    public class EndOfGameData
    {
        public readonly PlayerData Winner;

        public EndOfGameData(PlayerData winner)
        {
            Winner = winner;
        }
    }
}
