/*
 * Shop entry for a hard-currency pack. After ViewCreated it keeps the typed view and routes its
 * purchase button to AttemptToPurchase. AttemptToPurchase hands the product ID to the purchase
 * manager with giveRewards as the callback and logs an IAP click. SetupUI reads the typed view, so
 * it must follow ViewCreated.
 */
namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    using StickCricket.Logic.Consumables;
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Meta.Data.Currency;
    using StickCricket.Logic.Utility.Analytics;
    using Tech.General;
    class HardCurrencyItemPresenter : ShopItemPresenter
    {
        private HardCurrencyShopItemView _currencyView;
        private readonly HardCurrencyData CurrencyData;
        
        
        public HardCurrencyItemPresenter(HardCurrencyShopItemView shopItemView, HardCurrencyData data)
        : base(shopItemView)
        {
            CurrencyData = data;
            ViewCreated += () =>
            {
                _currencyView = (HardCurrencyShopItemView)View;
                _currencyView.OnPurchaseButtonPressed += AttemptToPurchase;
            };
        }
        public override void SetupUI()
        {
            Log.Info("Setup Presenter",true);
            _currencyView.SetupTexts(CurrencyData);
        }
        protected override void AttemptToPurchase()
        {
            Log.Info("Attempt Purchase of : "+CurrencyData.Label, true);
            Globals.PurchaseManager.AttemptPurchase(CurrencyData.ProductID, giveRewards);
            // The click is logged right after the purchase is started, whatever its outcome.
            AnalyticsUtility.LogIAPClicked(CurrencyData.ProductID);
        }
        /// <summary>
        /// Passed to the purchase manager as the callback. It adds Quantity, cast to int, as hard
        /// currency, then logs the earning and the purchase by label.
        /// </summary>
        private void giveRewards()
        {
            Log.Info("Attempt Purchase of : " + CurrencyData.Label,true);
            Globals.ConsumablesManager.AddConsumable(ConsumableType.HardCurrency, (int)CurrencyData.Quantity);
            AnalyticsUtility.LogCurrencyEarned(ConsumableType.HardCurrency, CurrencyEarnType.ShopHardPurchase, (int)CurrencyData.Quantity);
            AnalyticsUtility.LogIAPPurchased(CurrencyData.Label);
            
        }
    }
}
