/*
 * Presents the stadium info screen with the top consumables bar and bottom navigation bar shown.
 * It wires the view's back button so it returns to the previous screen.
 */
namespace StickCricket.Logic.Screens.FrontEnd.LevelInfo
{
    using PriveZa.Screens.Transitions;
    using Sections;

    /// <summary>
    /// Presenter for the stadium info screen, pushed over level select; back returns to it.
    /// </summary>
    public class LevelInfoScreenPresenter : FrontEndScreenPresenter<ILevelInfoScreenView, LevelInfoScreenModel>
    {
        public LevelInfoScreenPresenter(PriveZa.Screens.Presenter.IScreenView view, FrontEndSection section) : base((ILevelInfoScreenView) view, section, "LevelInfoScreenPresenter")
        {
            View.BackButtonPressed += backButtonPressed;
        }

        #region Screen Properties

        public override int ScreenID => (int)FrontEndScreenType.LevelInfo;
        public override bool ShowTopConsumablesBar => true;
        public override bool ShowBottomNavigationBar => true;

        #endregion

        private void backButtonPressed()
        {
            // Goes back one screen in the section's screen controller, using an
            // ImmediateTransition.
            Section.ScreenController.TransitionBackAScreen(new ImmediateTransition());
        }
    }
}
