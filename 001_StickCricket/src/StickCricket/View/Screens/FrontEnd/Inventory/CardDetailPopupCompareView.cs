/*
 * Compares a chosen bat card with one deck card in two side-by-side detail popups made by the
 * factory. Pressing Use on the chosen card puts it into the deck in place of the other, refreshes
 * both popups and closes the view. Upgrades from either side are forwarded as CardUpdated.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
	using System;
	using StickCricket.Generated._Assets._Menus;
	using _Assets = StickCricket.Generated._Assets;
	using StickCricket.Logic.Data;
	using StickCricket.Logic.Meta.Data.Cards;
	using StickCricket.Logic.Screens.FrontEnd.Inventory;
	using Logic.Core;
	using Tech.Unity;
	using UnityEngine;
	using UnityEngine.UI;
	using StickCricket.View.Flow;

	public class CardDetailPopupCompareView : ScreenPhysical
	{
		public event Action<uint> CardUpdated;
		public event Action<uint> CardPutInDeck;
		public event Action      PopupClosed;

		private CardDetailLayout     _layout;
		private ICardDetailPopupView _selectedCardPopupView;
		private ICardDetailPopupView _deckCardPopupView;

		public CardDetailPopupCompareView(Scope scope) : base(scope, SortingLayers.ScreenPhysical)
		{
			_selectedCardPopupView = CardDetailPopupFactory.Create(scope, CardType.Bat);
			_deckCardPopupView = CardDetailPopupFactory.Create(scope, CardType.Bat);
		}

		protected override object PrefabKey
		{
			get { return _Assets._Menus.Inventory.CardDetailCompare; }
		}

		protected override void PostInstantiate()
		{
			base.PostInstantiate();

			_layout = GameObject.GetComponent<CardDetailLayout>();
			_layout.BackButton.onClick.AddListener(closePopup);
			// Back and Close both close the view, since there is no intermediate state.
			_layout.CloseButton.onClick.AddListener(closePopup);
			_selectedCardPopupView.ViewPhysical.Instantiate();
			_selectedCardPopupView.ViewPhysical.SetParent(_layout.DetailPopupParents[0], false);
			_selectedCardPopupView.CardUpgraded += onCardUpdated;
			_selectedCardPopupView.CardSelected += onCardPutInDeck;

			_deckCardPopupView.ViewPhysical.Instantiate();
			_deckCardPopupView.ViewPhysical.SetParent(_layout.DetailPopupParents[1], false);
			// Only upgrades are wired for the deck card, so selecting it raises nothing through
			// this view.
			_deckCardPopupView.CardUpgraded += onCardUpdated;
		}

		public void SetupCard(InventoryCardData selectedCardData, InventoryCardData deckCardData)
		{ 
			GameObject.SetActive(true);
			_selectedCardPopupView.SetupCardPopup(selectedCardData);
			_deckCardPopupView.SetupCardPopup(deckCardData);
		}

		private void closePopup()
		{
			GameObject.SetActive(false);
			PopupClosed?.Invoke();
		}

		private void onCardUpdated(uint cardID)
		{
			CardUpdated?.Invoke(cardID);
		}

		private void onCardPutInDeck(uint cardID)
		{
			CardInventoryDataModel dataModel = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
			// The deck card's ID is read from its popup before that popup is set up again. The
			// chosen popup then shows the card that left the deck and the other popup shows the
			// card that entered, in that order, so _deckCardPopupView.CardID still names the old
			// deck card when the first setup reads it.
			dataModel.PutCardInDeck(CardType.Bat, cardID, _deckCardPopupView.CardID);
			CardPutInDeck?.Invoke(cardID);
			_selectedCardPopupView.SetupCardPopup(dataModel.OwnedCards[_deckCardPopupView.CardID]);
			_deckCardPopupView.SetupCardPopup(dataModel.OwnedCards[cardID]);
			closePopup();
		}
	}
}
