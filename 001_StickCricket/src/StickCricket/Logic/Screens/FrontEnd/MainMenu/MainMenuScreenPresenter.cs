/*
 * Presents the main menu. View buttons route to the level select, avatar, shop, card inventory and
 * settings screens, and the free soft currency button starts the daily reward ad. A
 * DailyRewardHandler owned by this presenter is polled on every input pass. The daily button is
 * redrawn when the handler raises StateChanged, and again on PostLoad and on entering the screen.
 * While transitioning on, a rate-the-game prompt check runs when no display interstitial can be
 * shown.
 */
namespace StickCricket.Logic.Screens.FrontEnd.MainMenu
{
    using Ads;
    using Core;
    using Meta.DailyReward;
    using OnBoarding;
    using Screens.PopUps;
    using Sections;
    using Tech.Flow;
    using StickCricket.View.Ads;

    public class MainMenuScreenPresenter : FrontEndScreenPresenter<IMainMenuScreenView, MainMenuScreenModel>
    {
        #region Screen Properties

        public override int  ScreenID                 => (int) FrontEndScreenType.MainMenu;
        public override bool ShowTopConsumablesBar    => true;
        public override bool ShowBottomNavigationBar  => false;

        #endregion

        /// <inheritdoc />
        public MainMenuScreenPresenter(PriveZa.Screens.Presenter.IScreenView view, FrontEndSection section) : base((IMainMenuScreenView) view, section, "MainMenuScreenPresenter")
        {
            View.ModeMenuButtonPressed              += gotoGameModeScreen;
            View.FreeSoftButtonPressed              += rewardFreeSoft;
            View.AvatarButtonPressed                += gotoPlayerAvatarScreen;
            View.StoreButtonPressed                 += gotoStoreScreen;
            View.CardsButtonPressed                 += gotoCardsScreen;
            View.SettingsButtonPressed              += gotoSettingsScreen;

            _rateGameHandler = new RateGamePromptHandler();
            _dailyRewardHandler = new DailyRewardHandler();
            _dailyRewardHandler.StateChanged += onDailyRewardChange;
        }

        #region ScreenPresenter<IMainMenuScreenView,MainMenuScreenModel> Members

        protected override void PostLoad()
        {
            base.PostLoad();
            onDailyRewardChange();
        }

        public override void TransitionOn(float transitionProgress, bool isFirstFrame, bool isLastFrame)
        {
			// The rate prompt is checked only when neither a FromGame nor a FromMenuChange
			// interstitial can be shown for the display placement; this runs on every TransitionOn
			// call, not only the first frame.
			if(!Globals.AdsManager.CanShowInterstitial(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising), DisplayAdTypes.FromGame) && !Globals.AdsManager.CanShowInterstitial(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising), DisplayAdTypes.FromMenuChange))
            {
                _rateGameHandler.CheckPopupConditions();
            }

            base.TransitionOn(transitionProgress, isFirstFrame, isLastFrame);
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            onDailyRewardChange();
        }

        public override void HandleInput()
        {
            base.HandleInput();
            // The handler is advanced on every input pass, and the countdown text is set only
            // while the reward cannot yet be collected.
            _dailyRewardHandler.Update();

            if (!_dailyRewardHandler.CanCollectReward)
            {
                View.SetDailyDealTime(_dailyRewardHandler.GetTimeLeft());
            }
        }

        private void onDailyRewardChange()
        {
            // Reads both collectability and amount from the handler each time, so the event,
            // PostLoad and EnteredScreen can all call it alike.
            View.SetDailyButtonState(_dailyRewardHandler.CanCollectReward, _dailyRewardHandler.GetRewardAmount());
        }

        #endregion

        private void gotoGameModeScreen()
        {
            // The game mode button opens LevelSelect.
            Section.TransitionToScreen(FrontEndScreenType.LevelSelect);
        }

        private void rewardFreeSoft()
        {
            // The free soft currency reward goes through the handler's ad flow, not directly
            // through this presenter.
            _dailyRewardHandler.WatchAd();
        }

        private void gotoPlayerAvatarScreen()
        {
            Section.TransitionToScreen(FrontEndScreenType.ChangePlayerAppearance);
        }

        private void gotoStoreScreen()
        {
            Section.TransitionToScreen(FrontEndScreenType.Shop);
        }

        private void gotoCardsScreen()
        {
            Section.TransitionToScreen(FrontEndScreenType.CardInventory);
        }

        private void gotoSettingsScreen()
        {
            Section.TransitionToScreen(FrontEndScreenType.Settings);
        }

        private RateGamePromptHandler _rateGameHandler;
        private DailyRewardHandler _dailyRewardHandler;
    }
}
