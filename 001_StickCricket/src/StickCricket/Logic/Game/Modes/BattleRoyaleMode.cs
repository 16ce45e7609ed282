/*
 * Fixed mode: six players, five overs and six rounds per over.
 */
namespace StickCricket.Logic.Game.Modes
{
    public class BattleRoyaleMode : GameMode
    {
        public BattleRoyaleMode() : base(ModeType.BattleRoyale, 6, 5, 6)
        {
        }
    }
}
