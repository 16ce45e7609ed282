/*
 * Same counts as head-to-head: two players, three overs, six rounds.
 */
namespace StickCricket.Logic.Game.Modes
{
    public class TutorialMode : GameMode
    {
        public TutorialMode() : base(ModeType.Tutorial, 2, 3, 6)
        {
        }
    }
}
