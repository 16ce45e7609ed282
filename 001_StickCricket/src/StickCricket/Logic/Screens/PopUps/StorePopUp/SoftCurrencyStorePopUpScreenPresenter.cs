/*
 * Pop-up that trades hard currency for a fixed amount of soft currency. Setup stores the offer and
 * passes it to the view. The view's Purchase event, hooked in PostLoad, subtracts the cost, adds
 * the quantity and logs both movements. Unlike the gacha store, it stays open after a purchase.
 */
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Utility.Analytics;
using Tech.General;

namespace StickCricket.Logic.Screens.PopUps.StorePopUp
{
	public class SoftCurrencyStorePopUpScreenPresenter : PopUpScreenPresenter
    {
        private readonly ISoftCurrencyStorePopUpScreenView PopUpView;

		private SoftCurrencyData _data;

		public SoftCurrencyStorePopUpScreenPresenter (ISoftCurrencyStorePopUpScreenView view) : base (view)
        {
            PopUpView = view;
        }

        public override PopUpScreenType Type => PopUpScreenType.StoreSoftCurrency;

        protected override void PostLoad ()
        {
            base.PostLoad ();

            PopUpView.Purchase += doPurchase;
        }

		public void Setup(SoftCurrencyData data)
		{
			_data = data;

			PopUpView.Setup(data);
		}

		void doPurchase ()
		{
			Log.Info ("Attempt Purchase of : " + _data.Label, true);

            // Both amounts are int-cast. With Cost 50 and Quantity 1000, hard currency drops by
            // 50, soft currency rises by 1000, and the logs record the same two numbers.
            Globals.ConsumablesManager.SubtractConsumable(ConsumableType.HardCurrency, (int)_data.Cost);
            Globals.ConsumablesManager.AddConsumable(ConsumableType.SoftCurrency, (int)_data.Quantity);

            AnalyticsUtility.LogCurrencyBurned(ConsumableType.HardCurrency, CurrencyBurnType.SoftPurchase, (int)_data.Cost);
            AnalyticsUtility.LogCurrencyEarned(ConsumableType.SoftCurrency, CurrencyEarnType.UseHardToPurchase, (int)_data.Quantity);
        }
    }
}
