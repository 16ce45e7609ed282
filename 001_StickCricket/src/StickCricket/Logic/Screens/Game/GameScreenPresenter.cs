/*
 * Presents the main game screen in the game section. It reports the Game screen ID and returns
 * false for PreloadScreen.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Sections;
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game
{
    public class GameScreenPresenter : GarteNoScreenPresenter<IGameScreenView, GameScreenModel, GameSection>
    {
        public GameScreenPresenter(IScreenView view, GameSection section) : base((IGameScreenView)view, section, "GarteNoScreenPresenter")
        {
        }

        public override int ScreenID => (int)GameScreenType.Game;
        public override bool PreloadScreen => false;

        void goToMainMenu()
        {
            Globals.SectionController.TransitionToSection(SectionType.FrontEnd);
        }
    }
}
