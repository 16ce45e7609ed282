/*
 * Confirmation pop-up for buying soft currency. Setup writes the quantity and cost into the
 * prefab's layout, the close button raises Dismissed, and the purchase button raises Purchase and
 * then Dismissed.
 */
using System;
using StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Screens.PopUps.StorePopUp;
using TMPro;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.PopUps.StorePopUp
{
    internal class SoftCurrencyStorePopUpScreenView : PopUpScreenView, ISoftCurrencyStorePopUpScreenView
    {
        public SoftCurrencyStorePopUpScreenView()
        {
        }

        protected override object PrefabKey
        {
            get { return _Menus.PopUps.ConfirmSoftPurchasePopUpScreen; }
        }

        public override event Action Dismissed;

        public event Action Purchase;

        private SoftStorePopUpLayout _layout;

        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<SoftStorePopUpLayout>();
            _layout.CloseButton.onClick.AddListener(() =>
            {
                Dismissed?.Invoke();
            });
            _layout.PurchaseButton.onClick.AddListener(onPurchase);
        }

        /// <summary>
        /// Uses _layout, which is set in PostLoad, so call this only after the view has loaded.
        /// </summary>
        public void Setup(SoftCurrencyData data)
        {
            _layout.QuantityText.text = data.Quantity.ToString();
            _layout.CostText.text = data.Cost.ToString();
        }

        private void onPurchase()
        {
            // Purchase handlers run before Dismissed, so the purchase is handled while the pop-up
            // is still open.
            Purchase?.Invoke();
            Dismissed?.Invoke();
        }
    }
}
