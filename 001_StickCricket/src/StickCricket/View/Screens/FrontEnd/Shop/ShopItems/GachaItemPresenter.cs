/*
 * Shop entry for a box item. Once the base presenter raises ViewCreated, it keeps the typed view
 * and routes its purchase button to AttemptToPurchase. AttemptToPurchase fills the store-gacha
 * pop-up with this item's data and shows it. SetupUI reads that view, so it must run after
 * ViewCreated.
 */
namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Meta.Data.Currency;
    using StickCricket.Logic.Screens.PopUps;
    using StickCricket.Logic.Screens.PopUps.StorePopUp;
    using StickCricket.Logic.Utility.Analytics;
    using PriveZa.Core;
    using System;
    using Tech.General;
    using Action = System.Action;
    class GachaItemPresenter : ShopItemPresenter
    {
        private readonly BoxCurrencyData Data;
        private GachaItemView _view;
        public GachaItemPresenter(GachaItemView shopItemView, BoxCurrencyData data)
            : base(shopItemView)
        {
            Data = data;
            ViewCreated += () =>
            {
                _view = (GachaItemView)View;
                _view.OnPurchaseButtonPressed += AttemptToPurchase;
            };
        }
        public override void SetupUI()
        {
            _view.SetupTexts(Data);
        }
        protected override void AttemptToPurchase()
        {
            var _gachascrren = (GachaStorePopUpScreenPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.StoreGacha);
            _gachascrren.Setup(Data);
            Globals.PopUps.Show(PopUpScreenType.StoreGacha);
        }
    }
}
