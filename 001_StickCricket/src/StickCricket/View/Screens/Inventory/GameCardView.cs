/*
 * Card view that picks its prefab by card type and by whether the card appears in a gacha reveal,
 * and takes its border from the rarity sprite table.
 */
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.View.Core;
using StickCricket.View.Flow;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Screens.Inventory
{
    public class GameCardView : BaseCardView
    {

        public GameCardView(Scope scope, CardType cardType, bool isForGacha = false) : base(scope, cardType, true, isForGacha)
        {
            // Only Bowler and Bat choose a prefab here; any other card type keeps whatever
            // _localPrefabKey already holds.
            if(cardType == CardType.Bowler)
            {
                if (isForGacha)
                {
                    _localPrefabKey = Generated._Assets._Menus.Inventory.CardBowlerGacha;
                }
                else
                {
                    _localPrefabKey = Generated._Assets._Menus.Inventory.CardBowlerInGame;
                }
            }
            else
            if(cardType == CardType.Bat)
            {
                if (isForGacha)
                {
                    _localPrefabKey = Generated._Assets._Menus.Inventory.CardBatGacha;
                }
                else
                {
                    _localPrefabKey = Generated._Assets._Menus.Inventory.CardBatInGame;
                }
            }
        }


        protected override void updateCardBorder(CardRarity rarity)
        {
            // A layout without a border image is left unchanged instead of failing on the missing
            // reference.
            if (_layout._CardBorderImage != null)
            {
                // The border sprite is looked up by the rarity passed in, so each rarity needs an
                // entry in GameCardBorders.
                _layout._CardBorderImage.sprite = GameGlobals.CardSpriteManager.GameCardBorders[rarity];
            }
        }
    }
}
