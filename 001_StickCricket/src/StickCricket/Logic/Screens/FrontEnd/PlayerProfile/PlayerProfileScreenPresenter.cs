/*
 * Presenter for the player profile screen. It caches the PlayerDataModel from Globals.PlayerData
 * at construction and saves names from the view's UpdatePlayerName event. A null or empty name is
 * ignored, so this path cannot clear the stored name.
 */
namespace StickCricket.Logic.Screens.FrontEnd.PlayerProfile
{
    using Core;
    using Sections;
    using StickCricket.Logic.Data;

    /// <inheritdoc />
    public class PlayerProfileScreenPresenter : FrontEndScreenPresenter<IPlayerProfileScreenView, PlayerProfileScreenModel>
    {
        public PlayerProfileScreenPresenter(PriveZa.Screens.Presenter.IScreenView view,
            FrontEndSection   section) : base((IPlayerProfileScreenView) view, section, "PlayerProfileScreenPresenter")
        {
            // Cached once, so every later name update writes to this same model instance.
            PlayerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();

            View.UpdatePlayerName += onPlayerNameUpdated;
        }

        #region ScreenPresenter<IPlayerProfileScreenView,PlayerProfileScreenModel> Members

        public override int  ScreenID                => (int) FrontEndScreenType.MainMenu;
        public override bool ShowBottomNavigationBar => true;
        public override bool ShowTopConsumablesBar   => true;
        
        protected override void PostLoad()
        {
            base.PostLoad();
        }

        private void onPlayerNameUpdated(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                PlayerDataModel.SetPlayerName(name);
            }
        }

        #endregion
        readonly PlayerDataModel PlayerDataModel;
    }
}
