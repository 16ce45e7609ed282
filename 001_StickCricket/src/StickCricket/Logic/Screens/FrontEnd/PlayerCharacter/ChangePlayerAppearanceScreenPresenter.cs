/*
 * Presenter for the change player appearance screen. It only identifies the screen as
 * ChangePlayerAppearance and shows both the top consumables bar and the bottom navigation bar,
 * with no view events wired.
 */
namespace StickCricket.Logic.Screens.FrontEnd.PlayerCharacter
{
    using Core;
    using Data;
    using Sections;

    public class ChangePlayerAppearanceScreenPresenter : FrontEndScreenPresenter<IChangePlayerAppearanceScreenView, ChangePlayerAppearanceScreenModel>
    {
        public ChangePlayerAppearanceScreenPresenter(
			PriveZa.Screens.Presenter.IScreenView view, FrontEndSection section) : 
			base((IChangePlayerAppearanceScreenView) view, section, "ChangePlayerScreenPresenter")
        {
        }
        
        public override int  ScreenID                => (int) FrontEndScreenType.ChangePlayerAppearance;
        public override bool ShowTopConsumablesBar   => true;
        public override bool ShowBottomNavigationBar => true;
    }
}
