/*
 * Lays out a fixed list of shop cards in a row inside one scroller and passes drags that start on
 * a card to the ScrollRect, so cards can be tapped without blocking scrolling. InstantiateViews
 * must run first. It instantiates the scroller before the cards so they can find their parent,
 * then sizes the container and places each card.
 */
using System.Collections.Generic;
using UnityEngine;
using StickCricket.View.Screens.FrontEnd.Shop.ShopItems;
using UnityEngine.EventSystems;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopScroller
{
	class ShopScrollerPresenter
	{
		ShopScrollerDisplaySettings _displaySettings;
		readonly ShopScrollerView View;
		readonly List<ShopItemPresenter> Items;

		public ShopScrollerPresenter(ShopScrollerView view, List<ShopItemPresenter> itemPresenter)
		{
			View = view;
			Items = itemPresenter;
			_displaySettings = new ShopScrollerDisplaySettings();
		}

		public void InstantiateViews()
		{
			View.Instantiate();

			foreach (var view in Items)
			{
				view.InstantiateView();
				view.SetupUI();
				registerInteractionEvents(view);
			}
			// Starts hidden; the screen shows it through SetActive.
			View.SetActive(false);
			setupScroller();
		}

		public void SetActive(bool active)
		{
			View.SetActive(active);
		}

		void setupScroller()
		{
			var numberOfItems = Items.Count;

			// 10 cards give a 450 * 10 - 250 + 100 = 4350-wide container.
			var totalWidthSubtractedOffset = _displaySettings.Seperation * numberOfItems -  _displaySettings.XOffset + _displaySettings.CutoffAmount;
			// With no items the width would be -150, so it is clamped to 0.
			var totalWidthToScroll = Mathf.Max(totalWidthSubtractedOffset, 0);
			View.SetContainerSize(new Vector2(totalWidthToScroll, View.GetContainer().sizeDelta.y));

			for (int i = 0; i < numberOfItems; i++)
			{
				// Card i sits at 250 + 450 * i, so the third card (i = 2) is at 1150.
				float xPosition = _displaySettings.XOffset + _displaySettings.Seperation * i;
				Items[i].SetAnchoredPosition(new Vector2(xPosition, 0));
			}
		}

		void registerInteractionEvents(ShopItemPresenter itemPresenter)
		{
			itemPresenter.BeginDrag += CarouselItemBeginDrag;
			itemPresenter.Dragging += CarouselItemDraggging;
			itemPresenter.EndDrag += CarouselItemEndDrag;
		}


		void CarouselItemBeginDrag(PointerEventData pointerData)
		{
			View.BeginDrag(pointerData);
		}

		void CarouselItemDraggging(PointerEventData pointerData)
		{
			View.OnDragDelegate(pointerData);
		}

		void CarouselItemEndDrag(PointerEventData pointerData)
		{
			View.OnDragEndDelegate(pointerData);
		}

		public void GotoIndex(int index)
		{
			if (index == 0)
			{
				View.ScrollToPosition(Vector2.zero);
			}
			else
			{


				// Example: index 2 is at x 1150, adding the 250 offset gives 1400, and the
				// container moves to x -1400.
				var position = Items[index].GetAnchoredPosition();
				position.x += _displaySettings.XOffset;

				View.ScrollToPosition(-position);
			}

		}
	}
}
