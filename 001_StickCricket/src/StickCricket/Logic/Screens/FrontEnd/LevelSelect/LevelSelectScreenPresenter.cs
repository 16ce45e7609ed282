/*
 * Presenter for the level select screen that wires two view buttons. The level one button leaves
 * the front end by asking the global section controller to switch to the game section. The back
 * button stays within the front-end section and moves to the main menu. The screen shows both the
 * top consumables bar and the bottom navigation bar.
 */
namespace StickCricket.Logic.Screens.FrontEnd.LevelSelect
{
    using Core;
    using Sections;

    public class LevelSelectScreenPresenter : FrontEndScreenPresenter<ILevelSelectScreenView, LevelSelectScreenModel>
    {
        public LevelSelectScreenPresenter(PriveZa.Screens.Presenter.IScreenView view, FrontEndSection section) : base((ILevelSelectScreenView) view, section, "LevelSelectScreenPresenter")
        {
            View.LevelOneButtonPressed += gotoLevelOneScreen;
            View.BackButtonPressed += backButtonPressed;
        }

        #region Screen Properties

        public override int ScreenID            => (int)FrontEndScreenType.LevelSelect;
        public override bool ShowTopConsumablesBar => true;
        public override bool ShowBottomNavigationBar => true;

        #endregion

        private void gotoLevelOneScreen()
        {
            Globals.SectionController.TransitionToSection(SectionType.Game);
        }

        private void backButtonPressed()
        {
            Section.TransitionToScreen(FrontEndScreenType.MainMenu);
        }
    }
}
