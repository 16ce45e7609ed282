/*
 * Presenter for the player profile display screen. After load it hooks the view's change button
 * and name updates. A non-empty new name is saved to the PlayerDataModel in Globals.PlayerData,
 * and a null or empty one is ignored.
 */
namespace StickCricket.Logic.Screens.FrontEnd.PlayerProfile
{
    using Core;
    using StickCricket.Logic.Data;
    using Sections;

    /// <inheritdoc />
    public class PlayerProfileDisplayScreenPresenter : FrontEndScreenPresenter<IPlayerProfileDisplayScreenView, PlayerProfileDisplayScreenModel>
    {
        public PlayerProfileDisplayScreenPresenter(PriveZa.Screens.Presenter.IScreenView view,
            FrontEndSection   section) : base((IPlayerProfileDisplayScreenView) view, section, "PlayerProfileDisplayScreenPresenter")
        {
        }

        #region ScreenPresenter<IPlayerProfileDisplayScreenView,PlayerProfileDisplayScreenModel> Members

        public override int  ScreenID                => (int) FrontEndScreenType.PlayerProfileDisplay;
        public override bool ShowBottomNavigationBar => true;
        public override bool ShowTopConsumablesBar   => true;

        protected override void PostLoad()
        {
            // The handlers are added in PostLoad rather than in the constructor, so view events
            // raised before load are not handled.
            View.ChangeButtonPressed += goToEditProfileScreen;
            View.UpdatePlayerName    += onPlayerNameUpdated;
        }

        #endregion

        private void goToEditProfileScreen()
        {
        }

        private void onPlayerNameUpdated(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Globals.PlayerData.GetDataModel<PlayerDataModel>().SetPlayerName(name);
            }
        }
    }
}
