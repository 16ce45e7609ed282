/*
 * Shows one inventory card, whose prefab depends on card type and on whether the card is
 * collected. PostInstantiate takes the layout from the spawned object and routes its button click
 * to OnCardSelected. SetupCard(uint, int) records the card's ID and level and fills name, type,
 * description, art, level and a rarity border. The InventoryCardData overload adds upgrade
 * progress from the stats tables, showing MAX when no further upgrade cost exists. Most layout
 * parts may be missing from a prefab and are null-checked before use.
 */
using System;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Core;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Utility;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using Tech.Unity;
using Tech.Unity.AssetManagement;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Inventory
{
    public class BaseCardView : StickCricketPhysical
    {
        protected BaseCardLayout _layout;
        protected object _localPrefabKey;
        /// <summary>
        /// Decides which prefab the constructor picks and which of the collected or uncollected
        /// sprite sets SetupCard and updateCardBorder draw from.
        /// </summary>
        protected bool _isCollected;
        
        /// <summary>
        /// Decides whether SetupCard shows or hides the AddedText counter.
        /// </summary>
        private bool _isForGacaha;

        public event Action<BaseCardView> OnCardSelected;

        public BaseCardView(Scope scope, CardType cardType, bool isCollected, bool isForGacha = false)
            : base(scope, "StickCricketPhysical")
        {
            _isCollected = isCollected;
            _isForGacaha = isForGacha;
            
            // Only bowler and bat cards have an uncollected prefab; the soft and hard currency
            // cards use one prefab whatever isCollected says, and any other type leaves the prefab
            // key null.
            switch (cardType)
            {
                case CardType.Bowler:
                    if (isCollected == true)
                    {
                        _localPrefabKey = _Assets._Menus.Inventory.CardBowler;
                    }
                    else
                    {
                        _localPrefabKey = _Assets._Menus.Inventory.UncollectedCardBowler;
                    }
                    break;
                case CardType.Bat:
                    if (isCollected == true)
                    {
                        _localPrefabKey = _Assets._Menus.Inventory.CardBat;
                    }
                    else
                    {
                        _localPrefabKey = _Assets._Menus.Inventory.UncollectedCardBat;
                    }
                    break;
                case CardType.Soft:
                    _localPrefabKey = _Assets._Menus.Inventory.CardSoftCurrency;
                    break;
                case CardType.Hard:
                    _localPrefabKey = _Assets._Menus.Inventory.CardHardCurrency;
                    break;
            }
        }

        /// <summary>
        /// Uses the given object as the prefab key and reads a layout from it at once, so setup
        /// calls can reach its fields; PostInstantiate later replaces that layout with the spawned
        /// instance's.
        /// </summary>
        public BaseCardView(Scope scope, GameObject prefab, bool isCollected)
            : base(scope, "StickCricketPhysical")
        {
            _isCollected = isCollected;
            _localPrefabKey = prefab;
            _layout = prefab.GetComponent<BaseCardLayout>();
        }

        protected override object PrefabKey
        {
            get { return _localPrefabKey; }
        }

        /// <summary>
        /// Set only through SetupCard(uint, int); other views read them back, for example as the
        /// bat half of the bowler comparison.
        /// </summary>
        public uint CardID { get; private set; }
        public int CardLevel { get; private set; }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<BaseCardLayout>();
            if (_layout._CardButton != null)
            {
                // The click goes through onBowlerCardClicked, which raises OnCardSelected only
                // when something is subscribed.
                _layout._CardButton.onClick.AddListener(() => onBowlerCardClicked());
            }
        }

        public void SetupAddingCards(InventoryCardData cardData, int cardsAdded)
        {
            // With 3 cards added the counter reads "x3"; SetupCard, called next, then sets the
            // counter's visibility again from the gacha flag.
            _layout.AddedText.text = "x" + cardsAdded;
            _layout.AddedText.gameObject.SetActive(true);
            SetupCard(cardData);
        }

        public void SetupCard(InventoryCardData cardData, bool isCollected = false)
        {
            // The parameter can only raise the collected flag, never clear it, and it is set
            // before SetupCard picks sprites.
            if (isCollected == true) _isCollected = true;
            
            SetupCard(cardData.CardID, cardData.CardLevel);

            //Work out the card upgrade cost
            uint cardUpgradeCost = 0;

            if (cardData.CardType == CardType.Bowler)
            {
                // The entry at index CardLevel is the one after the current level's (level n sits
                // at n - 1), so its CardUpgrade is the cost of the next upgrade; at the last level
                // the index is out of range and the cost stays 0.
                if (MetaData.Instance.BowlerStats[cardData.CardData.ItemID].Entries.Count > cardData.CardLevel)
                {
                    cardUpgradeCost = MetaData.Instance.BowlerStats[cardData.CardData.ItemID].Entries[cardData.CardLevel].CardUpgrade;
                }
            }
            else if (cardData.CardType == CardType.Bat)
            {
                if (MetaData.Instance.BatStats[cardData.CardData.ItemID].Entries.Count > cardData.CardLevel)
                {
                    cardUpgradeCost = MetaData.Instance.BatStats[cardData.CardData.ItemID].Entries[cardData.CardLevel].CardUpgrade;
                }
            }


            // A cost of 0, from the top level or from a zero in the table, takes the MAX branch.
            if (cardUpgradeCost > 0)
            {
                if (_layout._CardCountText != null)
                {
                    _layout._CardCountText.text = cardData.CardsCollected + " / " + cardUpgradeCost.ToString();
                }

                if (_layout._CardCountFillBar != null)
                {
                    // With 7 cards collected and a cost of 10 the text reads "7 / 10", the bar
                    // fills to 0.7 and the arrow stays hidden until the count reaches 10.
                    _layout._CardCountFillBar.fillAmount = (float)cardData.CardsCollected / (float)cardUpgradeCost;
                }

                if (_layout.ReadyToUpgradeArrow != null)
                {
                    if (cardData.CardsCollected >= cardUpgradeCost)
                    {
                        _layout.ReadyToUpgradeArrow.SetActive(true);
                    }
                    else
                    {
                        _layout.ReadyToUpgradeArrow.SetActive(false);
                    }
                }

                if (_layout.CardMaxedObject != null)
                {
                    _layout.CardMaxedObject.SetActive(false);
                }
            }
            else
            {
                //Card is maxed out
                if (_layout._CardCountText != null)
                {
                    _layout._CardCountText.text = "MAX";
                }

                if (_layout._CardCountFillBar != null)
                {
                    _layout._CardCountFillBar.fillAmount = 1.0f;
                }

                if (_layout.ReadyToUpgradeArrow != null)
                {
                    _layout.ReadyToUpgradeArrow.SetActive(false);
                }

                if (_layout.CardMaxedObject != null)
                {
                    _layout.CardMaxedObject.SetActive(true);
                }
            }
        }

        public void SetupCard (uint cardID, int cardLevel)
        {
            CardID = cardID;
            CardLevel = cardLevel;

            // Metadata is keyed by card ID, and every text and sprite below comes from this one
            // entry.
            CardData currentCardData = GameGlobals.MetaData.CardsData[cardID];

            if (_layout._CardNameText != null)
            {
                _layout._CardNameText.text = currentCardData.Data.Name;
            }

            if (_layout._CardTypeText != null)
            {
                _layout._CardTypeText.text = currentCardData.Data.Type.ToString();
            }

            if (_layout._CardDescriptionText != null)
            {
                _layout._CardDescriptionText.text = currentCardData.Data.Description;
            }

            if (_layout._CardDisplayImage != null)
            {
                if (_isCollected == true)
                {
                    // Art is picked from the collected or uncollected sprite set by the card's own
                    // visual keys, so CardSpriteManager must have loaded its sprites first.
                    _layout._CardDisplayImage.sprite = GameGlobals.CardSpriteManager.CollectedCardVisuals[currentCardData.GameData.CardVisualCollected];
                }
                else
                {
                    _layout._CardDisplayImage.sprite = GameGlobals.CardSpriteManager.UnCollectedCardVisuals[currentCardData.GameData.CardVisualUnCollected];
                }
            }

            if (_layout._CardLevelText != null)
            {
                _layout._CardLevelText.text = cardLevel.ToString();
            }

            if (_layout.AddedText != null)
            {
                _layout.AddedText.gameObject.SetActive(_isForGacaha);
            }

            updateCardBorder(currentCardData.Data.Rarity);
        }

        /// <summary>
        /// Virtual so subclasses can draw borders another way; the base picks the collected or
        /// uncollected border set by rarity.
        /// </summary>
        protected virtual void updateCardBorder(CardRarity rarity)
        {
            if (_layout._CardBorderImage != null)
            {
                if (_isCollected)
                {
                    _layout._CardBorderImage.sprite = GameGlobals.CardSpriteManager.CollectedCardBorders[rarity];
                }
                else
                {
                    _layout._CardBorderImage.sprite = GameGlobals.CardSpriteManager.UnCollectedCardBorders[rarity];
                }
            }
        }

        // A way to pass in how much the player has added and their current having amount. 
        public void SetupCurrencyCard(int amountAdded, int amountOwned)
        {
            // With 250 owned and 50 added, the texts read "250" and "+50".
            _layout.AmountText.text = amountOwned.ToString();
            _layout.AddedText.text = "+"+amountAdded.ToString();
        }

        public void AnchorBaseCardToParent(GameObject parentGameObject)
        {
            AnchorBaseCardToParent(parentGameObject, Vector2.zero);
        }

        /// <summary>
        /// Parents the card and places its anchored position at goalPosition; the one-argument
        /// overload uses zero, which puts the card on its anchor point.
        /// </summary>
        public void AnchorBaseCardToParent(GameObject parentGameObject, Vector2 goalPosition)
        {
            SetParent(parentGameObject, false);

            RectTransform transform = GameObject.GetComponent<RectTransform>();

            transform.anchoredPosition = goalPosition;
        }

        private void onBowlerCardClicked()
        {
            if (OnCardSelected == null)
                return;

            OnCardSelected(this);
        }

        public void SetPosition(Vector2 position)
        {
            GameObject.GetComponent<RectTransform>().anchoredPosition = position;
        }

        public void SecScale(Vector2 scale)
        {
            // The Vector2 turns into a Vector3 with z set to 0.
            GameObject.GetComponent<RectTransform>().localScale = scale;
        }
    }
}
