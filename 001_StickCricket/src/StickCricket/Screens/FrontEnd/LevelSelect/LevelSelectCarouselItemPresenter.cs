/*
 * Drives one level-select carousel entry for one stadium. A stadium is playable when the player's
 * trophy count reaches its TrophyUnlock or its ID is in the saved unlocked list. Selecting a
 * playable stadium either enters the lobby or, if soft currency is short of the entry fee, shows a
 * Go pop-up that leads to the shop. The info button puts the stadium into the shared
 * LevelInfoScreenModel and then opens the level info screen. The ad button shows a rewarded ad
 * whose completion enters the lobby. EnteredScreen redraws the card as unlocked or locked.
 */
namespace StickCricket.Screens.FrontEnd.LevelSelect
{
    using StickCricket.Logic.Ads;
    using StickCricket.Logic.Consumables;
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Data;
    using StickCricket.Logic.Game;
    using StickCricket.Logic.Game.Modes;
    using StickCricket.Logic.Meta.Data.Stadiums;
    using StickCricket.Logic.Screens;
    using StickCricket.Logic.Screens.FrontEnd;
    using StickCricket.Logic.Screens.FrontEnd.LevelInfo;
    using StickCricket.Logic.Screens.FrontEnd.Lobby;
    using StickCricket.Logic.Screens.FrontEnd.Shop;
    using StickCricket.Logic.Screens.PopUps;
    using StickCricket.Logic.Screens.PopUps.GoPopUp;
    using StickCricket.Logic.Utility.Analytics;
    using StickCricket.View.Core;
    using StickCricket.View.Screens.Carousels;
    using StickCricket.View.Screens.FrontEnd.LevelSelect;

    internal class LevelSelectCarouselItemPresenter : CarouselItemPresenter
    {
        public readonly Stadium StadiumData;
        private LevelSelectCarouselItemView _levelView;

        /// <summary>
        /// Built once per item from the debug default-mode setting. Its Type decides which lobby
        /// screen gotoLobby opens.
        /// </summary>
        private readonly GameMode DefaultGameMode = ModeFactory.Create(GameGlobals.Debug.DefaultGameMode);
        private readonly LevelSelectScreenView LevelView;

        private const string NotEnoughCoinsPopUpTitle = "Not Enough Cash!";
        private const string NotEnoughCoinsPopUpMessage = "You don't have enough cash!\n\nGo to Shop?";

        public LevelSelectCarouselItemPresenter(LevelSelectCarouselItemView carouselItemView, Stadium stadiumData, int index, LevelSelectScreenView levelSelectView) : base(carouselItemView, index)
        {
            LevelView = levelSelectView;
            _levelView = carouselItemView;
            _levelView.InfoButtonPressed += onInfoButtonPressed;
            _levelView.AdButtonPressed += watchAdForEntry;
            StadiumData = stadiumData;
        }

        public override void SelectItem()
        {
            // A locked stadium ignores the tap entirely: neither branch below runs.
            if (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) >= StadiumData.TrophyUnlock ||
                Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumsUnlocked.Contains(StadiumData.ID))
            {
                // With 300 soft currency and a 500 fee, the Go pop-up appears instead of the
                // lobby. Its GO action switches the shop model to the soft-currency page and then
                // moves to the shop screen.
                if (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) < StadiumData.EntryFee)
                {
                    GoPopUpScreenPresenter presenter = (GoPopUpScreenPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.Go);
                    presenter.SetUI(NotEnoughCoinsPopUpTitle, NotEnoughCoinsPopUpMessage, 
                        () =>
                        {
                            Globals.PlayerData.GetDataModel<ShopScreenModel>().GotoSoft();
                            LevelView.FrontEndSection.TransitionToScreen(FrontEndScreenType.Shop);
                        },
                        "GO");

                    Globals.PopUps.Show(PopUpScreenType.Go);

                    return;
                }

                gotoLobby();
            }
        }

        private void gotoLobby()
        {
            LobbyScreenModel lobbyModel = Globals.PlayerData.GetDataModel<LobbyScreenModel>();

            // The lobby reads the mode and stadium from this shared model, so the model must be
            // written before the transition.
            lobbyModel.GameSettings = new GameSettings(DefaultGameMode, StadiumData);

            LevelView.FrontEndSection.TransitionToScreen(DefaultGameMode.Type == ModeType.BattleRoyale ? FrontEndScreenType.BattleRoyaleLobby : FrontEndScreenType.HeadToHeadLobby);
        }
        
        private void onInfoButtonPressed()
        {
            LevelInfoScreenModel lisModel = Globals.PlayerData.GetDataModel<LevelInfoScreenModel>();

            // Filling the model first means the info screen's SetActive already finds the stadium
            // when it refreshes its text.
            lisModel.SetData(StadiumData);

            Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.LevelInfo, false);
        }

        private void updateUI()
        {
            if ((Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) >= StadiumData.TrophyUnlock) ||
                Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumsUnlocked.Contains(StadiumData.ID))
            {
                _levelView.SetUI(StadiumData);
            }
            else if ((Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) < StadiumData.TrophyUnlock) ||
                (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) < StadiumData.EntryFee))
            {
                // This is the shortfall shown on the locked card: a TrophyUnlock of 50 with 30
                // trophies gives 20.
                int trophiesNeeded = (int)StadiumData.TrophyUnlock - Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
                _levelView.SetLockedUI(trophiesNeeded, StadiumData.Name, (int)StadiumData.ID);
            }
        }

        public override void EnteredScreen()
        {
            updateUI();
        }

        private void watchAdForEntry()
        {
            // gotoLobby is the ad's completion callback, so entering this way skips the
            // soft-currency check in SelectItem. The analytics event is logged once the show call
            // returns.
            Globals.AdsManager.ShowRewardedAd(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.RewardedAdvertising), gotoLobby);

            AnalyticsUtility.LogRewardedAdWatched("LevelEntry");
        }
    }
}
