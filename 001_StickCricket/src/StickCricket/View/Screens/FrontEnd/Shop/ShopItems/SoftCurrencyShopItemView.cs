/*
 * Shows one soft-currency offer in the shop. LoadAsync loads the base assets, then the group of
 * Soft icon sprites; PostInstantiate finds the layout and wires the purchase button. SetupTexts
 * needs both to have run first, because it reads the layout and the sprite dictionary. A press
 * plays a click sound, then raises OnPurchaseButtonPressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Meta.Data.Currency;
using TMPro;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;
using StickCricket.View.Core;
using Soft = StickCricket.Generated._Assets._ShopUI._CurrencyItems.Soft;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    public class SoftCurrencyShopItemView : ShopItemView
    {
		private SoftCurrencyShopItemLayout _layout;
		private TextMeshProUGUI            _valueText;

		private Dictionary<object, Sprite> _softSprites;

        #region Ctor

        public SoftCurrencyShopItemView(Scope scope, ShopScrollerView scroller) : base(scope, scroller)
        {
        }

        #endregion

        #region Abstract parts implementation

        protected override object PrefabKey => _Assets.ShopUI.CurrencyItemSoft;

        public override IEnumerator LoadAsync()
	    {
		    yield return base.LoadAsync();
			var futureSoftSprites = AssetManager.LoadGroupAsync<Soft, Sprite>(Scope);
			yield return futureSoftSprites;
			// Stays null until this group load finishes, so calling SetupTexts earlier fails on
			// the lookup.
			_softSprites = futureSoftSprites.Value;
		}

		protected override void PostInstantiate()
		{
			base.PostInstantiate();
			_layout = GameObject.GetComponent<SoftCurrencyShopItemLayout>();
			_valueText = _layout.PriceText;

			_layout.PurchaseButton.onClick.AddListener(purchaseButtonPressed);
        }

        #endregion

        #region View-model

        public void SetupTexts(SoftCurrencyData currencyData)
		{
			_valueText.text = currencyData.Cost.ToString();
			_layout.AmountText.text = currencyData.Quantity.ToString();
			// The currency ID is cast through int to the Soft enum to match the sprite keys. An ID
			// with no matching sprite makes the indexer throw KeyNotFoundException.
			var iconKey = (Soft)(int)currencyData.ID;
			_layout.SoftIconImage.sprite = _softSprites[iconKey];
		}

		public event Action OnPurchaseButtonPressed;

	    private void purchaseButtonPressed()
	    {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, Scope);
		    OnPurchaseButtonPressed?.Invoke();
		}

		public void SetupButton(bool active)
		{
			_layout.PurchaseButton.interactable = active;
			// A disabled button also turns the price text red; enabling it again restores white.
			_layout.PriceText.color = active ? Color.white : Color.red;
		}

		#endregion
	}
}
