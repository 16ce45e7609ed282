/*
 * Pop-up that sells a gacha box for a currency. Setup must run first. It stores the price data and
 * builds the gacha, with its rewards, from the box type, the number of unlocked stadiums and the
 * card inventory. The view's Purchase event, hooked in PostLoad, grants those same rewards,
 * subtracts the cost and logs the burn. It then hands the gacha to the rewards screen model,
 * dismisses itself and moves to the GachaReward screen.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Utility.Analytics;

namespace StickCricket.Logic.Screens.PopUps.StorePopUp
{
    public class GachaStorePopUpScreenPresenter : PopUpScreenPresenter
    {
        private readonly IGachaStorePopUpScreenView GachaView;

        private BoxCurrencyData _data;
        private GachaData _gacha;

        public GachaStorePopUpScreenPresenter (IGachaStorePopUpScreenView view) : base (view)
        {
            GachaView = view;
        }

        public override PopUpScreenType Type => PopUpScreenType.StoreGacha;

        protected override void PostLoad ()
        {
            base.PostLoad ();

            GachaView.Purchase += doPurchase;
        }

        public void Setup(BoxCurrencyData data)
        {
            _data = data;
            int stadiumsUnlocked = Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumsUnlocked.Count;
            CardInventoryDataModel cardModel = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            _gacha = GachaFactory.CreateGacha(_data.Type, stadiumsUnlocked, cardModel);

            GachaView.Setup(_gacha.Box, _data);
        }

        /// <summary>
        /// Uses _data and _gacha from Setup; a purchase before Setup throws NullReferenceException.
        /// </summary>
        void doPurchase ()
        {
            GachaRewards.GiveRewards(_gacha.Rewards, _gacha.Box.BoxType, false);

            // The same (int) cast of Cost feeds both the subtraction and the analytics log, so
            // they report the same amount.
            Globals.ConsumablesManager.SubtractConsumable(_data.Currency, (int)_data.Cost);

            AnalyticsUtility.LogCurrencyBurned(_data.Currency, CurrencyBurnType.StoreGachaPurchase, (int)_data.Cost);

            // The rewards screen reads which gacha to open and where to return from this shared
            // model, so it must be filled before the transition.
            GachaRewardsScreenModel rewardsModel = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>();
            rewardsModel.GachaOpening = _gacha;
            rewardsModel.FromScreen = FrontEndScreenType.Shop;

            // Dismissing first lets the PopUps handler resume the shop screen and clear
            // CurrentPopUp before the active screen changes, so its changed-screen check doesn't
            // log.
            DismissPopUp();
            Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.GachaReward);
        }
    }
}
