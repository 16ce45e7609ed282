/*
 * Fixed mode: two players, three overs and six rounds per over.
 */
namespace StickCricket.Logic.Game.Modes
{
    public class HeadToHeadMode : GameMode
    {
        public HeadToHeadMode() : base(ModeType.HeadToHead, 2, 3, 6)
        {
        }
    }
}
