/*
 * Wraps one card's detail popup, made by the factory for the given card type, in a closable frame.
 * The child's Use button is hidden once the child is instantiated, and the child's upgrade and
 * select events are raised again as CardUpdated and CardPutInDeck. The back button hides the frame
 * and raises PopupClosed.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
	using System;
	using StickCricket.Generated._Assets._Menus;
	using _Assets = StickCricket.Generated._Assets;
	using StickCricket.Logic.Data;
	using StickCricket.Logic.Meta.Data.Cards;
	using StickCricket.Logic.Screens.FrontEnd.Inventory;
	using Tech.Unity;
	using StickCricket.View.Flow;

	public class CardDetailPopupView : ScreenPhysical
	{
		public event Action<uint> CardUpdated;
		public event Action<uint> CardPutInDeck;
		public event Action      PopupClosed;

		private CardDetailLayout               _layout;
		private ICardDetailPopupView _childPopupView;

		public CardDetailPopupView(Scope scope, CardType cardType) : base(scope, SortingLayers.ScreenPhysical)
		{
			_childPopupView = CardDetailPopupFactory.Create(scope, cardType);
		}

		protected override object PrefabKey
		{
			get { return _Assets._Menus.Inventory.CardDetail; }
		}

		protected override void PostInstantiate()
		{
			base.PostInstantiate();

			_layout = GameObject.GetComponent<CardDetailLayout>();
			_layout.BackButton.onClick.AddListener(closePopup);
			
			_childPopupView.ViewPhysical.Instantiate();
			_childPopupView.ViewPhysical.SetParent(_layout.DetailPopupParents[0], false);
			_childPopupView.CardUpgraded += onCardUpdated;
			_childPopupView.CardSelected += onCardPutInDeck;
			
			// This is done after Instantiate so the child's layout exists.
			_childPopupView.SetUseButtonActive(false);
		}

		public void SetupCard(InventoryCardData cardData)
		{ 
			GameObject.SetActive(true);
			// The frame is shown before the child is filled, and this can run again for each card
			// opened.
			_childPopupView.SetupCardPopup(cardData);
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
			CardPutInDeck?.Invoke(cardID);
		}
	}
}
