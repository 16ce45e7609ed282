/*
 * Tutorial variant of the human player view: it runs the usual bowler selection for each over,
 * then adds a fixed SelectNewBowler(1, 1) call in over 1 only.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Networking.Servers;
using StickCricket.View.Game.PlayerView;

namespace StickCricket.View.Tutorial
{
    public class TutorialHumanPlayerView : HumanPlayerView
    {
        public TutorialHumanPlayerView(PlayerData data, IServer server, ModeType modeType) : base(data, server, modeType)
        {
        }

        protected override System.Collections.IEnumerator SelectBowlersForOver(uint currentOver)
        {
            yield return base.SelectBowlersForOver(currentOver);

            // This call comes after the base routine has been yielded, and no other over number
            // triggers it.
            if (currentOver == 1)
                SelectNewBowler(1, 1);
        }
    }
}
