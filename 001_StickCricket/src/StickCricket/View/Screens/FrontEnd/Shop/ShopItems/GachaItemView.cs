/*
 * Shows a gacha box offer in the shop list. PostInstantiate caches the box layout and hooks up the
 * purchase button. SetupTexts then fills in price, box name, box sprite and stadium label from a
 * BoxCurrencyData, so it must run after PostInstantiate. A press plays the button sound and raises
 * OnPurchaseButtonPressed, leaving the purchase itself to subscribers.
 */
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using StickCricket.Generated._Assets;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Meta;
using StickCricket.Meta.Gacha;
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.View.Core;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    class GachaItemView : ShopItemView
    {
        BoxShopItemLayout _layout;

        public GachaItemView(Scope scope,
            ShopScrollerView scroller) : base(scope, scroller) { }

        protected override object PrefabKey => _Assets.ShopUI.CurrencyItemBox;

        public event Action OnPurchaseButtonPressed;
        
        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<BoxShopItemLayout>();
            _layout.PurchaseButton.onClick.AddListener(purchaseButtonPressed);
        }

        void purchaseButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, Scope);
            
            OnPurchaseButtonPressed?.Invoke();
        }

        public void SetupTexts(BoxCurrencyData currencyData)
        {
            _layout.PriceText.text = currencyData.Cost.ToString();
            // The box is chosen only by the offer's type, and its ID then selects the sprite asset
            // key from the meta data.
            var box = GachaUtility.GetABoxOfType(currencyData.Type);
            _layout.NameText.text = box.BoxName;

            var boxSprites = Globals.PlayerData.GetDataModel<MainMenuScreenModel>().BoxSprites;
            _layout.BoxImage.sprite = boxSprites[GameGlobals.MetaData.BoxesData[box.ID].GameData.SpriteAsset];
            // The label counts unlocked stadiums, so three unlocked stadiums show "STADIUM 3".
            _layout.StadiumText.text = "STADIUM " + Globals.PlayerData.GetDataModel<Logic.Data.MetaDataModel>().StadiumsUnlocked.Count;
        }
    }
}
