/*
 * Presents the game-won screen. The constructor subscribes to the view's continue button, and
 * pressing it moves the game section on to the result screen, which in turn leads to the rewards
 * screen.
 */
using StickCricket.Logic.Sections;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game.GameWonScreen
{
    public class GameWonScreenPresenter : GarteNoScreenPresenter<IGameWonScreenView, GameScreenModel, GameSection>
    {
        public GameWonScreenPresenter(IScreenView view, GameSection section) : base((IGameWonScreenView)view, section, "GarteNoScreenPresenter")
        {
            View.ContinueButtonPressed += onContinueButtonPressed;
        }

        public override int ScreenID => (int)GameScreenType.GameWon;

        void onContinueButtonPressed()
        {
            Section.TransitionToScreen(GameScreenType.ResultScreen);
        }
    }
}
