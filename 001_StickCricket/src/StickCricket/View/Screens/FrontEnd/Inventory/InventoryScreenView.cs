/*
 * Builds the card inventory screen. It has three parts: a fixed deck of four bowler cards and one
 * bat card, a grid of owned cards outside the deck, and a grid of catalogue cards the player
 * lacks. Every card view is cloned from one of four master views made in the constructor, chosen
 * by card type and owned state. PostLoad places the deck views and the four detail pop-ups.
 * EnteredScreen and cardPutInDeck rebuild both grids from scratch, while updateCard refreshes a
 * single view in place. Opening a pop-up raises PopupSetActive(true), and closing one raises it
 * with false.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
    using System;
    using System.Collections.Generic;

    using StickCricket.Logic.Core;
    using StickCricket.Logic.Screens.FrontEnd.Inventory;
    using StickCricket.Logic.Data;
    using StickCricket.Logic.Game.Data;
    using StickCricket.Logic.Meta;
    using StickCricket.Logic.Meta.Data.Cards;
    using StickCricket.Logic.Sections;
    using StickCricket.View.Core;
    using PriveZa.Screens.Presenter;
    using StickCricket.View.Screens.Inventory;
    using StickCricket.View.Screens.View;

    using UnityEngine;
    using StickCricket.Generated;
    using _Assets = StickCricket.Generated._Assets;

    public class InventoryScreenView : SectionScreenView<InventoryScreenModel, FrontEndSection>, IInventoryScreenView
    {
        /// <summary>
        /// Raised with true whenever a card detail pop-up opens, and with false when any pop-up
        /// reports it closed.
        /// </summary>
        public event Action <bool> PopupSetActive;

        protected override object PrefabKey => _Assets._Menus.Inventory.CardsScreen;
        public CardDetailPopupCompareView CompareCardDetailViewBat => _compareCardDetailViewBat;
        
        CardInventoryDataModel InventoryModel;
        InventoryScreenLayout _layout;

        /// <summary>
        /// These masters are templates. Every deck and grid card is a CloneInstantiate copy of one
        /// of them.
        /// </summary>
        BaseCardView _masterBowlerCollectedCardView;
        BaseCardView _masterBatCollectedCardView;
        BaseCardView _masterBowlerUnCollectedCardView;
        BaseCardView _masterBatUnCollectedCardView;

        /// <summary>
        /// Four bowler slots matching the layout's PlayerBowlerDeckCardParents. They are created
        /// once in PostLoad and afterwards only set up again.
        /// </summary>
        BaseCardView[] _playerBowlerDeckCards;
        BaseCardView _playerBatDeckCard;
        /// <summary>
        /// Rebuilt on every EnteredScreen and cardPutInDeck. clearCardInventory deletes the views
        /// and empties these lists before updateCardInventory refills them.
        /// </summary>
        private List<BaseCardView> _collectedCardViews = new List<BaseCardView>();
        private List<BaseCardView> _unCollectedCardViews = new List<BaseCardView>();


        private CardDetailPopupView _singleCardDetailViewBowler;
        private CardDetailPopupView _singleCardDetailViewBat;
        private CardDetailPopupCompareView _compareCardDetailViewBat;
        private CardDetailPopupCompareBowlersView _compareCardDetailViewBowler;
                
        public InventoryScreenView(FrontEndSection section) : base(section, nameof(InventoryScreenView))
        {
            // The collected masters pass true as the third argument and the uncollected masters
            // pass false. They are cloned only after the prefab has loaded, in PostLoad and
            // updateCardInventory.
            _masterBowlerCollectedCardView = new BaseCardView(this, CardType.Bowler, true, false);
            _masterBatCollectedCardView = new BaseCardView(this, CardType.Bat, true, false);
            _masterBowlerUnCollectedCardView = new BaseCardView(this, CardType.Bowler, false, false);
            _masterBatUnCollectedCardView = new BaseCardView(this, CardType.Bat, false, false);

            _singleCardDetailViewBowler = new CardDetailPopupView(this, CardType.Bowler);
            _singleCardDetailViewBat = new CardDetailPopupView(this, CardType.Bat);
            _compareCardDetailViewBat = new CardDetailPopupCompareView(this);
            _compareCardDetailViewBowler = new CardDetailPopupCompareBowlersView(this);
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            // The layout is fetched as a component of the loaded prefab, so the prefab must carry
            // an InventoryScreenLayout.
            _layout = Physical.GameObject.GetComponent<InventoryScreenLayout>();

            // Each of the four pop-ups is instantiated, parented under the screen, and given the
            // same three handlers. Any of them can therefore close, refresh a card, or trigger a
            // deck rebuild.
            _singleCardDetailViewBowler.Instantiate();
            _singleCardDetailViewBowler.SetParent(Physical.GameObject, true);
            _singleCardDetailViewBowler.PopupClosed += onPopupClosed;
            _singleCardDetailViewBowler.CardUpdated += updateCard;
            _singleCardDetailViewBowler.CardPutInDeck += cardPutInDeck;
            
            _singleCardDetailViewBat.Instantiate();
            _singleCardDetailViewBat.SetParent(Physical.GameObject, true);
            _singleCardDetailViewBat.PopupClosed += onPopupClosed;
            _singleCardDetailViewBat.CardUpdated += updateCard;
            _singleCardDetailViewBat.CardPutInDeck += cardPutInDeck;
            
            _compareCardDetailViewBat.Instantiate();
            _compareCardDetailViewBat.SetParent(Physical.GameObject, true);
            _compareCardDetailViewBat.PopupClosed += onPopupClosed;
            _compareCardDetailViewBat.CardUpdated += updateCard;
            _compareCardDetailViewBat.CardPutInDeck += cardPutInDeck;
            
            _compareCardDetailViewBowler.Instantiate();
            _compareCardDetailViewBowler.SetParent(Physical.GameObject, true);
            _compareCardDetailViewBowler.PopupClosed += onPopupClosed;
            _compareCardDetailViewBowler.CardUpdated += updateCard;
            _compareCardDetailViewBowler.CardPutInDeck += cardPutInDeck;

            InventoryModel = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            PlayerCardDeck playerDeck = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck;
            
            // Exactly four slots. The deck's BowlerDeckCardIDs and the layout's parent array are
            // indexed from 0 to 3, so both need at least four entries.
            _playerBowlerDeckCards = new BaseCardView[4];
            
            for (int i = 0; i < _playerBowlerDeckCards.Length; i++)
            {
                _playerBowlerDeckCards[i] = _masterBowlerCollectedCardView.CloneInstantiate<BaseCardView>();
                _playerBowlerDeckCards[i].AnchorBaseCardToParent(_layout.PlayerBowlerDeckCardParents[i].gameObject, Vector2.zero);
                
                // Each deck ID is looked up in OwnedCards, so every deck card is expected to be an
                // owned card.
                InventoryCardData cardData = InventoryModel.OwnedCards[playerDeck.BowlerDeckCardIDs[i]];
                _playerBowlerDeckCards[i].SetupCard(cardData, false);

                // Deck cards open the single-card pop-up rather than the compare pop-up used by
                // grid cards.
                _playerBowlerDeckCards[i].OnCardSelected += OnDeckCardClicked;
            }

            InventoryCardData batCardData = InventoryModel.OwnedCards[playerDeck.BatDeckCardID];

            _playerBatDeckCard = _masterBatCollectedCardView.CloneInstantiate<BaseCardView>();
            _playerBatDeckCard.AnchorBaseCardToParent(_layout.PlayerBatDeckCardParent.gameObject, Vector2.zero);
            _playerBatDeckCard.SetupCard(batCardData, false);
            _playerBatDeckCard.OnCardSelected += OnDeckCardClicked;
            
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            // All pop-ups start hidden on each entry. The grids must be cleared before they are
            // rebuilt, or the old views would stay alongside the new ones.
            _singleCardDetailViewBowler.GameObject.SetActive(false);
            _singleCardDetailViewBat.GameObject.SetActive(false);
            _compareCardDetailViewBat.GameObject.SetActive(false);
            _compareCardDetailViewBowler.GameObject.SetActive(false);

            updateDeck();
            clearCardInventory();
            updateCardInventory();
        }

        void updateDeck()
        {
            PlayerCardDeck playerDeck = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck;
            
            for (int i = 0; i < _playerBowlerDeckCards.Length; i++)
            {
                // Only runs SetupCard again on the existing slot views, so the deck refreshes
                // without creating or deleting any view.
                InventoryCardData cardData = InventoryModel.OwnedCards[playerDeck.BowlerDeckCardIDs[i]];
                _playerBowlerDeckCards[i].SetupCard(cardData, false);
            }

            InventoryCardData batCardData = InventoryModel.OwnedCards[playerDeck.BatDeckCardID];
            _playerBatDeckCard.SetupCard(batCardData, false);
        }


        void clearCardInventory()
        {
            for (int i = 0; i < _collectedCardViews.Count; i++)
            {
                // Collected views are unsubscribed before deletion. Uncollected views never had a
                // handler, so they are only deleted.
                _collectedCardViews[i].OnCardSelected -= onCollectedCardClicked;
                _collectedCardViews[i].Delete();
            }

            _collectedCardViews.Clear();

            for (int i = 0; i < _unCollectedCardViews.Count; i++)
            {
                _unCollectedCardViews[i].Delete();
            }

            _unCollectedCardViews.Clear();
        }

        void updateCardInventory()
        {
            // collected
            List<InventoryCardData> datas = InventoryModel.GetCollectedCardsNotInDeck();
            
            // With no collected cards, the collected panel and the divider are hidden. The
            // uncollected panel then moves to RightPanelStartXValue to take the collected panel's
            // place.
            if (datas.Count == 0)
            {
                _layout.PlayerCollectedCardsRectTransform.gameObject.SetActive(false);
                _layout.DividerRectTransform.gameObject.SetActive(false);
                
                Vector2 pos = _layout.PlayerUncollectedCardsRectTransform.anchoredPosition;
                pos.x = _layout.RightPanelStartXValue;
                
                _layout.PlayerUncollectedCardsRectTransform.anchoredPosition = pos;
            }
            else
            {
                _layout.PlayerCollectedCardsRectTransform.gameObject.SetActive(true);
                _layout.DividerRectTransform.gameObject.SetActive(true);
                
                Vector2 pos = _layout.PlayerCollectedCardsRectTransform.anchoredPosition;
                pos.x = _layout.RightPanelStartXValue;
                _layout.PlayerCollectedCardsRectTransform.anchoredPosition = pos;

                pos = _layout.PlayerUncollectedCardsRectTransform.anchoredPosition;
                // The uncollected panel sits one MajorElementSpacingXValue left of the collected
                // panel. It shifts further left as the collected grid widens, because that grid
                // grows towards negative x.
                pos.x = _layout.RightPanelStartXValue - _layout.MajorElementSpacingXValue;

                if (datas.Count > 4)
                {
                    // Integer division: 5 or 6 collected cards shift it by one
                    // CardElementSpacingXValue, and 7 or 8 shift it by two. With 4 or fewer there
                    // is no extra shift.
                    pos.x -= ((datas.Count - 3) / 2) * _layout.CardElementSpacingXValue;
                }
                
                _layout.PlayerUncollectedCardsRectTransform.anchoredPosition = pos;

                // Sorted so the highest CardLevel comes first.
                datas.Sort((x, y) => y.CardLevel.CompareTo(x.CardLevel));

                for (int i = 0; i < datas.Count; i++)
                {
                    BaseCardView master = _masterBowlerCollectedCardView;

                    if (datas[i].CardType == CardType.Bat)
                    {
                        master = _masterBatCollectedCardView;
                    }
                    
                    BaseCardView cardView = master.CloneInstantiate<BaseCardView>();
                    // Cards fill two rows in columns running leftwards, because -i / 2 truncates
                    // toward zero. So i = 0 and 1 share x = 0, i = 2 and 3 share x = -spacing, and
                    // i = 5 lands at -2 × spacing. Even indices use TopRowYValue and odd ones use
                    // BottomRowYValue.
                    Vector2 targetPos = new Vector2(-i / 2 * _layout.CardElementSpacingXValue, _layout.TopRowYValue);

                    if (i % 2 != 0)
                    {
                        targetPos.y = _layout.BottomRowYValue;
                    }
                    
                    cardView.AnchorBaseCardToParent(_layout.PlayerCollectedCardsRectTransform.gameObject, targetPos);
                    
                    cardView.SetupCard(datas[i], false);
                    cardView.OnCardSelected += onCollectedCardClicked;
                    
                    _collectedCardViews.Add(cardView);
                }
            }
            
            // uncollected
            PlayerCardDeck playerDeck = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck;
            List<Card> uncollectedCards = new List<Card>();

            // Scans the whole catalogue. A card is listed as uncollected when it is neither a deck
            // ID nor in the collected list built above.
            foreach (var kvp in MetaData.Instance.CardsData)
            {
                bool inPlayerDeck = false;
                
                for (int i = 0; i < playerDeck.BowlerDeckCardIDs.Length; i++)
                {
                    if (playerDeck.BowlerDeckCardIDs[i] == kvp.Key)
                    {
                        inPlayerDeck = true;
                    }
                }

                if (playerDeck.BatDeckCardID == kvp.Key)
                {
                    inPlayerDeck = true;
                }

                if (inPlayerDeck == false && datas.Exists(x => x.CardID == kvp.Key) == false)
                {
                    uncollectedCards.Add(kvp.Value);
                }
            }

            // Sorted so the highest Rarity comes first, then laid out in the same two-row,
            // leftward pattern as the collected grid.
            uncollectedCards.Sort((x, y) => y.Rarity.CompareTo(x.Rarity));
            
            for (int i = 0; i < uncollectedCards.Count; i++)
            {
                BaseCardView master = _masterBowlerUnCollectedCardView;

                if (uncollectedCards[i].Type == CardType.Bat)
                {
                    master = _masterBatUnCollectedCardView;
                }
                    
                BaseCardView cardView = master.CloneInstantiate<BaseCardView>();
                Vector2 targetPos = new Vector2(-i / 2 * _layout.CardElementSpacingXValue, _layout.TopRowYValue);

                if (i % 2 != 0)
                {
                    targetPos.y = _layout.BottomRowYValue;
                }
                    
                cardView.AnchorBaseCardToParent(_layout.PlayerUncollectedCardsRectTransform.gameObject, targetPos);
                    
                // Uncollected views are set up from the catalogue ID at level 0 and get no click
                // handler, so tapping them opens no pop-up.
                cardView.SetupCard(uncollectedCards[i].ID, cardLevel: 0);
                _unCollectedCardViews.Add(cardView);
            }

            // An empty uncollected grid also hides the divider, even when collected cards caused
            // it to be shown above.
            if (uncollectedCards.Count == 0)
            {
                _layout.PlayerUncollectedCardsRectTransform.gameObject.SetActive(false);
                _layout.DividerRectTransform.gameObject.SetActive(false);
            }
            else
            {
                _layout.PlayerUncollectedCardsRectTransform.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Opens the single-card pop-up for the card's type. The clicked view's CardID must be a
        /// key of OwnedCards.
        /// </summary>
        public void OnDeckCardClicked(BaseCardView cardView)
        {
            InventoryCardData cardData = InventoryModel.OwnedCards[cardView.CardID];
            
            if (cardData.CardType == CardType.Bowler)
            {
                _singleCardDetailViewBowler.SetupCard(cardData);
            }

            else if (cardData.CardType == CardType.Bat)
            {
                _singleCardDetailViewBat.SetupCard(cardData);
            }
            
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            PopupSetActive?.Invoke(true);
        }

        void onCollectedCardClicked(BaseCardView cardView)
        {
            // Owned grid cards open a compare pop-up. A bowler is compared against every bowler in
            // the deck, and a bat against the one deck bat.
            InventoryCardData cardData = InventoryModel.OwnedCards[cardView.CardID];

            if (cardData.CardType == CardType.Bowler)
            {
                List<InventoryCardData> cards = InventoryModel.GetBowlerCardDeck();
                _compareCardDetailViewBowler.SetupCard(cardData, cards.ToArray());
            }

            else if (cardData.CardType == CardType.Bat)
            {
                InventoryCardData batCard = InventoryModel.GetBatCardDeck();
                _compareCardDetailViewBat.SetupCard(cardData, batCard);
            }

            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            PopupSetActive?.Invoke(true);
        }

        /// <summary>
        /// Follows the same flow as onCollectedCardClicked but is keyed by card ID, for callers
        /// that hold an ID rather than a view.
        /// </summary>
        public void OnCollectedCardClicked(uint cardID)
        {
            InventoryCardData cardData = InventoryModel.OwnedCards[cardID];

            if (cardData.CardType == CardType.Bowler)
            {
                List<InventoryCardData> cards = InventoryModel.GetBowlerCardDeck();
                _compareCardDetailViewBowler.SetupCard(cardData, cards.ToArray());
            }

            else if (cardData.CardType == CardType.Bat)
            {
                InventoryCardData batCard = InventoryModel.GetBatCardDeck();
                _compareCardDetailViewBat.SetupCard(cardData, batCard);
            }

            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            PopupSetActive?.Invoke(true);
        }
        

        void onPopupClosed()
        {
            PopupSetActive?.Invoke(false);
        }

        private void updateCard(uint cardID)
        {
            // The ding plays even when no shown view holds the card.
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.ding, SectionScope);
            
            InventoryCardData cardData = InventoryModel.OwnedCards[cardID];
            
            // The search runs through the deck bowlers, then the deck bat, then the collected
            // grid, and stops at the first match. Uncollected views are not searched.
            for (int i = 0; i < _playerBowlerDeckCards.Length; i++)
            {
                if (_playerBowlerDeckCards[i].CardID == cardID)
                {
                    _playerBowlerDeckCards[i].SetupCard(cardData, false);
                    return;
                }
            }

            if (_playerBatDeckCard.CardID == cardID)
            {
                _playerBatDeckCard.SetupCard(cardData, false);
                return;
            }

            for (int i = 0; i < _collectedCardViews.Count; i++)
            {
                if (_collectedCardViews[i].CardID == cardID)
                {
                    _collectedCardViews[i].SetupCard(cardData, false);
                    return;
                }
            }
        }

        void cardPutInDeck(uint cardID)
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            
            // Moving a card into the deck changes both the deck and which owned cards count as
            // outside it. So everything is rebuilt in the same order as in EnteredScreen.
            updateDeck();
            clearCardInventory();
            updateCardInventory();
        }
    }
}
