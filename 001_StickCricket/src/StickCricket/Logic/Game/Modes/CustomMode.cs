/*
 * Mode whose player, over and round counts come from the caller rather than being fixed.
 */
namespace StickCricket.Logic.Game.Modes
{
    public class CustomMode : GameMode
    {
        public CustomMode(ushort numberOfPlayers, ushort numberOfOvers, ushort numberOfRounds) : base(ModeType.Custom, numberOfPlayers, numberOfOvers, numberOfRounds)
        {
        }
    }
}
