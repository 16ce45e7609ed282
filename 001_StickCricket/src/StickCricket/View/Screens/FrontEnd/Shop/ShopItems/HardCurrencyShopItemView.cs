/*
 * Shows a hard-currency pack in the shop list. LoadAsync finishes the base load and then loads the
 * Hard sprite group into a dictionary. PostInstantiate caches the layout and price text and wires
 * the button. SetupTexts relies on both having run before it fills in store price, quantity and
 * icon. A press plays the button sound and raises OnPurchaseButtonPressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Generated._Assets;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Generated._Assets._ShopUI._CurrencyItems;
using StickCricket.Logic.Core;
using StickCricket.View.Core;
using StickCricket.View.Screens;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;
using TMPro;
using Tech.Unity;
using Tech.Flow;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    public class HardCurrencyShopItemView : ShopItemView
    {
        HardCurrencyShopItemLayout _layout;
        TextMeshProUGUI _valueText;

        /// <summary>
        /// Keys are Hard enum values, filled by LoadAsync.
        /// </summary>
        Dictionary<object, Sprite> _hardSprites;

        public HardCurrencyShopItemView(Scope scope,
            ShopScrollerView scroller) : base(scope, scroller) { }

        protected override object PrefabKey => _Assets.ShopUI.CurrencyItemHard;

        public event Action OnPurchaseButtonPressed;

        public override IEnumerator LoadAsync()
        {
            yield return base.LoadAsync();

            var futureHardSprites = AssetManager.LoadGroupAsync<Hard, Sprite>(Scope);
            // Yielding the future suspends the coroutine until the group load completes, so Value
            // is ready on the next line.
            yield return futureHardSprites;
            _hardSprites = futureHardSprites.Value;
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<HardCurrencyShopItemLayout>();
            _valueText = _layout.PriceText;
            _layout.PurchaseButton.onClick.AddListener(purchaseButtonPressed);
        }

        public void SetupTexts(HardCurrencyData currencyData)
        {
            // The price string comes from the purchase manager for the product ID and is shown
            // exactly as returned, not built from a number here.
            string cost = Globals.PurchaseManager.GetPrice(currencyData.ProductID);
            _valueText.text = cost;

            _layout.AmountText.text = currencyData.Quantity.ToString();

            // Casting the numeric ID to Hard makes the key match the dictionary's entries; an ID
            // with no loaded sprite makes the indexer throw KeyNotFoundException.
            var sdIcon = (Hard) currencyData.ID;
            _layout.SoftIconImage.sprite = _hardSprites[sdIcon];
        }

        void purchaseButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, Scope);
            
            OnPurchaseButtonPressed?.Invoke();
        }
    }
}
