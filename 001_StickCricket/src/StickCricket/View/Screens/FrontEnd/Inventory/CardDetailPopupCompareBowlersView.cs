/*
 * Lets the player swap a bowler card into a four-card deck. The chosen card's detail popup sits on
 * one side, the four deck cards in the middle, and a second detail popup for one deck card on the
 * other side. The view moves between two states. In Pick, the deck cards show and the chosen
 * card's Use button is hidden. Tapping a deck card enters Compare, where that card's detail
 * replaces the deck panel and Use becomes available. Pressing Use on the chosen card writes the
 * swap to the inventory model, refreshes the deck and closes; upgrades from either popup are
 * forwarded as CardUpdated.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
	using System;
	using StickCricket.Generated._Assets._Menus;
	using _Assets = StickCricket.Generated._Assets;
	using StickCricket.Logic.Data;
	using StickCricket.Logic.Meta.Data.Bowlers;
	using StickCricket.Logic.Meta.Data.Cards;
	using StickCricket.Logic.Screens.FrontEnd.Inventory;
	using StickCricket.View.Screens.Inventory;
	using Logic.Core;
	using Tech.Unity;
	using UnityEngine;
	using UnityEngine.UI;
	using StickCricket.View.Flow;

	class CardDetailPopupCompareBowlersView : ScreenPhysical
	{
		public event Action<uint> CardUpdated;
		public event Action<uint> CardPutInDeck;
		public event Action      PopupClosed;

		private CardDetailLayout                   _layout;
		private ICardDetailPopupView               _selectedCardPopupView;
		private ICardDetailPopupView               _currentCardPopupView;
		private BaseCardView                       _currentCardView;
		private BaseCardView[]                     _bowlerCardViews;
		/// <summary>
		/// Pick or Compare; it decides whether the close button steps back to Pick or closes the
		/// popup.
		/// </summary>
		private CurrentState                       _currentState;

		public CardDetailPopupCompareBowlersView(Scope scope) : base(scope, SortingLayers.ScreenPhysical)
		{
			_selectedCardPopupView = CardDetailPopupFactory.Create(scope, CardType.Bowler);
			_currentCardPopupView = CardDetailPopupFactory.Create(scope, CardType.Bowler);

			// Four deck slots; SetupCard and onNewCardSelected read four entries from the deck
			// arrays, so those must hold at least four.
			_bowlerCardViews = new BaseCardView[4];
			for (int i = 0; i < 4; i++)
			{
				_bowlerCardViews[i] = new BaseCardView(scope, CardType.Bowler, true);
			}
		}

		protected override object PrefabKey
		{
			get { return _Assets._Menus.Inventory.CardDetailCompareBowler; }
		}

		protected override void PostInstantiate()
		{
			base.PostInstantiate();

			_layout = GameObject.GetComponent<CardDetailLayout>();
			_layout.BackButton.onClick.AddListener(closePopup);
			_layout.CloseButton.onClick.AddListener(onCloseButton);

			// Layout slot 0 holds the chosen card, slots 1 to 4 hold the deck cards and slot 5
			// holds the compared deck card.
			_selectedCardPopupView.ViewPhysical.Instantiate();
			_selectedCardPopupView.ViewPhysical.SetParent(_layout.DetailPopupParents[0], false);
			_selectedCardPopupView.CardUpgraded += onCardUpdated;
			_selectedCardPopupView.CardSelected += onNewCardSelected;

			_currentCardPopupView.ViewPhysical.Instantiate();
			_currentCardPopupView.ViewPhysical.SetParent(_layout.DetailPopupParents[5], false);
			_currentCardPopupView.CardUpgraded += onCardUpdated;
			_currentCardPopupView.CardSelected += onOldCardSelected;

			for (int i = 0; i < _bowlerCardViews.Length; i++)
			{
				_bowlerCardViews[i].Instantiate();
				_bowlerCardViews[i].AnchorBaseCardToParent(_layout.DetailPopupParents[1 + i].gameObject);
				_bowlerCardViews[i].OnCardSelected += onDeckCardPressed;
			}
		}

		public void SetupCard(InventoryCardData selectedCardData, InventoryCardData[] deckCardsData)
		{ 
			GameObject.SetActive(true);
			_selectedCardPopupView.SetupCardPopup(selectedCardData);

			for (int i = 0; i < _bowlerCardViews.Length; i++)
			{
				_bowlerCardViews[i].SetupCard(deckCardsData[i], false);
			}

			_layout.DeckPanel.SetActive(true);
			_currentCardPopupView.SetActive(false);
			_selectedCardPopupView.SetUseButtonActive(false);
			// Each SetupCard call starts in Pick.
			_currentState = CurrentState.Pick;
		}

		private void closePopup()
		{
			GameObject.SetActive(false);
			_selectedCardPopupView.SetUseButtonActive(false);
			PopupClosed?.Invoke();
		}

		private void onCardUpdated(uint cardID)
		{
			CardUpdated?.Invoke(cardID);
		}

		private void onDeckCardPressed(BaseCardView cardView)
		{
			_layout.DeckPanel.SetActive(false);
			_currentCardPopupView.SetActive(true);
			_selectedCardPopupView.SetUseButtonActive(true);
			// The compared card is looked up in the inventory model by the tapped view's ID, and
			// the view is kept for the swap.
			_currentCardPopupView.SetupCardPopup(Globals.PlayerData.GetDataModel<CardInventoryDataModel>().OwnedCards[cardView.CardID]);
			_currentCardView = cardView;
			_currentState = CurrentState.Compare;
		}

		private void onNewCardSelected(uint id)
		{
			CardInventoryDataModel cardInventoryDataModel = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
			// This relies on _currentCardView being set, which holds because the chosen card's Use
			// button is only shown in Compare. CardPutInDeck reads the chosen popup's CardID
			// before the popup is set up again with the card that left the deck, so swapping those
			// two steps would report the wrong ID.
			cardInventoryDataModel.PutCardInDeck(CardType.Bowler, _selectedCardPopupView.CardID, _currentCardView.CardID);
			CardPutInDeck?.Invoke(_selectedCardPopupView.CardID);
			_selectedCardPopupView.SetupCardPopup(cardInventoryDataModel.OwnedCards[_currentCardView.CardID]);

			var bowlerDeck = cardInventoryDataModel.GetBowlerCardDeck();
			for (int i = 0; i < _bowlerCardViews.Length; i++)
			{
				_bowlerCardViews[i].SetupCard(bowlerDeck[i], false);
			}

			closePopup();
		}

		private void onCloseButton()
		{
			if (_currentState == CurrentState.Compare)
			{
				// In Compare the close button only steps back to Pick, and a second press closes.
				onOldCardSelected(0);
			}
			else
			{
				closePopup();
			}
		}

		/// <summary>
		/// Also wired to Use on the compared deck card: choosing the card already in the deck
		/// changes nothing, so the view just returns to Pick.
		/// </summary>
		private void onOldCardSelected(uint id)
		{
			_layout.DeckPanel.SetActive(true);
			_currentCardPopupView.SetActive(false);
			_selectedCardPopupView.SetUseButtonActive(false);
			_currentState = CurrentState.Pick;
		}
	}
}
