/*
 * Shop card for a soft-currency bundle that is paid for with hard currency. It fills in its texts,
 * enables its buy button only while the player can afford the bundle, and opens the soft-currency
 * store pop-up when the card is tapped or its button is pressed.
 */
using Tech.Flow;
using UnityEngine;
using UnityEngine.EventSystems;
using StickCricket.Logic.Core;
using StickCricket.Logic.Consumables;
using UnityEngine.UI;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Meta;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;
using StickCricket.Generated;
using StickCricket.View.Utility;
using Tech.General;
using StickCricket.Logic.Screens.PopUps.StorePopUp;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
	internal class SoftCurrencyItemPresenter : ShopItemPresenter
	{
		SoftCurrencyShopItemView _currencyView;
		readonly SoftCurrencyData CurrencyData;

		public SoftCurrencyItemPresenter(SoftCurrencyShopItemView shopItemView, SoftCurrencyData data) : base(shopItemView)
		{
			CurrencyData = data;
			ViewCreated += () =>
			{
				// Runs from InstantiateView, so SetupUI works only after the view has been cloned.
				_currencyView = (SoftCurrencyShopItemView)View;
				_currencyView.OnPurchaseButtonPressed += AttemptToPurchase;
			};

		}


		public override void SetupUI()
		{
			Log.Info("Setup Presenter", true);
			_currencyView.SetupTexts(CurrencyData);
			setupButton();

			ConsumableManager.ConsumablesChanged += setupButton;
			Deleted += (t) =>
			{
				ConsumableManager.ConsumablesChanged -= setupButton;
			};
		}


		protected override void AttemptToPurchase()
		{
			var popUps = Globals.PopUps;

			var popUpScreen = (SoftCurrencyStorePopUpScreenPresenter)popUps.GetPopUp(PopUpScreenType.StoreSoftCurrency);
			// Setup runs before Show so the pop-up opens already holding this bundle's data.
			popUpScreen.Setup(CurrencyData);
			popUps.Show(PopUpScreenType.StoreSoftCurrency);
		}

		void setupButton()
		{
			// Example: with a cost of 50, holding 49 hard currency disables the button and holding
			// 50 enables it.
			_currencyView.SetupButton(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency) >= (long)CurrencyData.Cost);
		}
	}
}
