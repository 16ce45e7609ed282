/*
 * Shows a bowler card from the fixed inventory bowler prefab. SetupBowler stores the bowler's item
 * ID, writes a "LEVEL n" label, shows the bowler-type row only when the layout has a type text,
 * and takes the avatar from the collected card visuals. AnchorBowlerCard stretches the card over
 * its parent.
 */
using System;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Core;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Utility;
using StickCricket.Logic.Meta.Data.Cards;
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Inventory.Bowlers
{
    public class BowlerCardView : StickCricketPhysical
    {
        private BowlerCardLayout _layout;

        public event Action<BowlerCardView> OnBowlerCardSelected;

        /// <summary>
        /// Holds an item ID, not a card ID; SetupBowler converts it before looking up card data.
        /// </summary>
        private uint _currentBowlerDataID;

        public BowlerCardView(Scope scope)
            : base(scope, "StickCricketPhysical")
        {
        }

        protected override object PrefabKey
        {
            get { return _Assets._Menus.Inventory.CardBowler; }
        }

        public uint CurrentBowlerData
        {
            get { return _currentBowlerDataID; }
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<BowlerCardLayout>();
        }

        public void SetupBowler(uint bowlerDataID, int bowlerLevel)
        {
            _currentBowlerDataID = bowlerDataID;

            // A level of 3 reads "LEVEL 3"; this line has no null check, so the layout must
            // include the level text.
            _layout._BowlerLevelText.text = "LEVEL " + bowlerLevel.ToString();

            if (_layout._BowlerTypeText != null)
            {
                _layout._BowlerTypeParent.SetActive(true);
                _layout._BowlerTypeText.text = "WE DON'T HAVE THIS INFO ANY MORE!!";
            }
            else
            {
                _layout._BowlerTypeParent.SetActive(false);
            }
            
            // Card data is keyed by card ID, so the stored item ID is converted first.
            CardData bowler = GameGlobals.MetaData.CardsData[Card.CalculateCardIDFromItemID(CardType.Bowler, _currentBowlerDataID)];

            _layout._BowlerAvatarImage.sprite = GameGlobals.CardSpriteManager.CollectedCardVisuals[bowler.GameData.CardVisualCollected];
        }

        public void AnchorBowlerCard()
        {
            // Anchors at 0 and 1 with zero offsets make the card fill its parent's rect exactly.
            RectTransform transform = GameObject.GetComponent<RectTransform>();
            transform.anchorMin = Vector2.zero;
            transform.anchorMax = Vector2.one;
            transform.offsetMin = Vector2.zero;
            transform.offsetMax = Vector2.zero;
        }

        private void onBowlerCardClicked()
        {
            if (OnBowlerCardSelected == null)
                return;
            
            OnBowlerCardSelected(this);
        }
    }
}
