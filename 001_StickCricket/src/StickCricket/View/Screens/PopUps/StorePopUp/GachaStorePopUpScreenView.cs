/*
 * Confirmation pop-up for buying a gacha box. Setup fills the prefab's layout with the box's name,
 * stadium level, cost, sprite and rewards, and enables the purchase button only when the player
 * holds enough of the box's currency. The close button raises Dismissed and the purchase button
 * raises Purchase; unlike the soft-currency pop-up, buying does not also dismiss it.
 */
using System;
using StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.PopUps.StorePopUp;
using StickCricket.View.Core;
using TMPro;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.PopUps.StorePopUp
{
    internal class GachaStorePopUpScreenView : PopUpScreenView, IGachaStorePopUpScreenView
    {
        public GachaStorePopUpScreenView()
        {

        }

        protected override object PrefabKey
        {
            get { return _Menus.PopUps.ConfirmGachaPurchasePopUpScreen; }
        }

        public override event Action Dismissed;

        public event Action Purchase;

        private GachaStorePopUpLayout _layout;

        protected override void PostLoad()
        {
            base.PostLoad();
            // _layout exists only after PostLoad, so Setup must not be called before the view has
            // loaded.
            _layout = Physical.GameObject.GetComponent<GachaStorePopUpLayout>();
            _layout.CloseButton.onClick.AddListener(() =>
            {
                Dismissed?.Invoke();
            });
            _layout.PurchaseButton.onClick.AddListener(onPuchase);
        }


        public void Setup(Box box, BoxCurrencyData currencyData)
        {
            _layout.NameText.text = box.BoxName;
            _layout.StadiumNameText.text = "Stadium " + box.Level;
            _layout.CostText.text = currencyData.Cost.ToString();
            // Two lookups: the box ID selects the box entry in the meta data, and that entry's
            // SpriteAsset key picks the sprite from the main-menu model's BoxSprites.
            _layout.GachaSprite.sprite = Globals.PlayerData.GetDataModel<MainMenuScreenModel>().BoxSprites[GameGlobals.MetaData.BoxesData[box.ID].GameData.SpriteAsset];
            _layout.CoinsEarnedText.text = box.MinSoftCurrency.ToString();
            // The card count is the sum of the three tiers; for example 3 common, 2 rare and 1
            // epic shows "6", "x2" and "x1".
            _layout.CardsEarnedText.text = (box.TotalCommon + box.TotalEpic + box.TotalRare).ToString();
            _layout.RareCardsEarnedText.text = "x" + box.TotalRare.ToString();
            _layout.EpicCardsEarnedText.text = "x" + box.TotalEpic.ToString();
            // A cost equal to the owned amount still counts as affordable: with a cost of 100,
            // holding 100 enables the button with white text, while holding 99 disables it and
            // turns the cost red.
            bool hasConsumableAmmount = currencyData.Cost <= Globals.ConsumablesManager.GetConsumableAmount(currencyData.Currency);
            _layout.PurchaseButton.interactable = hasConsumableAmmount;
            _layout.CostText.color =  hasConsumableAmmount ? Color.white : Color.red;
        }

        private void onPuchase()
        {
            Purchase?.Invoke();
        }
    }
}
