/*
 * Carries a single value: a round number as an unsigned integer.
 */
namespace StickCricket.Logic.Game.Data
{
    public class StartOfRoundData
    {
        public uint RoundNumber;
    }
}
