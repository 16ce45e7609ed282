/*
 * Builds the shop screen's scrolling list of purchase cards and keeps the right scroller visible.
 * CreatePhysicals makes one scroller view and a master card view for each card kind, then one
 * presenter per catalogue entry, in the order active boxes, hard currency, soft currency. PostLoad
 * instantiates the scrollers, which clone and lay out the cards. When the model asks to jump to
 * the hard or soft section, the request becomes a card index built from the box and hard counts
 * recorded while the list was made, and these handlers are removed when the screen is deleted.
 */
using System;
using Tech.Flow;
using UnityEngine;
using StickCricket.View.Screens.View;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Meta;
using StickCricket.View.Screens.FrontEnd.Shop.ShopItems;
using System.Collections.Generic;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.View.Screens.FrontEnd.Shop.ShopScroller;
using StickCricket.Logic.Meta.Data.Currency;

namespace StickCricket.View.Screens.FrontEnd.Shop
{
	public class ShopScreenView : SectionScreenView<ShopScreenModel, FrontEndSection>, IShopScreenView
	{
		public event Action<ShopItemType> ShopButtonPressed;

		protected override object PrefabKey => _Assets.Menus.ShopScreen;

		HardCurrencyShopItemView _masterHardCurrencyItemView;
		SoftCurrencyShopItemView _masterSoftCurrencyItemView;
		GachaItemView _masterGachaItemView;
		int _numberOfHardShopItems;
		int _numberOfBoxShopItems;

		Dictionary<ShopItemType, ShopScrollerPresenter> Scrollers 
			= new Dictionary<ShopItemType, ShopScrollerPresenter>();


		public ShopScreenView(FrontEndSection section) : base(section, typeof(ShopScreenView).Name)
		{

		}
		protected override void CreatePhysicals()
		{
			base.CreatePhysicals();

			var scrollerView = new ShopScrollerView(this, _Assets.ShopUI.ShopScroller);

			// Master views are the templates each card clones. They all share the scroller view,
			// so each learns its parent container when the scroller is instantiated.
			_masterHardCurrencyItemView = new HardCurrencyShopItemView(this, scrollerView);
			_masterSoftCurrencyItemView = AddDependant(new SoftCurrencyShopItemView(this, scrollerView));
			_masterGachaItemView = AddDependant(new GachaItemView(this, scrollerView));

			var currencyScrollerPresenter = new ShopScrollerPresenter(scrollerView, currencyPresenterCreator());
			// Only the currency scroller is registered, so setScrollerActive with any other type
			// hides every scroller.
			Scrollers.Add(ShopItemType.Currency, currencyScrollerPresenter);
		}

		protected override void PostLoad()
		{
			base.PostLoad();
			foreach (var scroller in Scrollers)
			{
				scroller.Value.InstantiateViews();
			}

			Model.ScrollToHard += onScrollToHard;
			Deleted += (t) =>
			{
				Model.ScrollToHard -= onScrollToHard;
			};

			Model.ScrollToSoft += onScrollToSoft;
			Deleted += (t) =>
			{
				Model.ScrollToSoft -= onScrollToSoft;
			};
		}

		protected override void EnteredScreen()
		{
			base.EnteredScreen();
			Model.ShopScreenEntered();
		}

		public override void SetActive(bool active)
		{
			base.SetActive(active);
			if (active)
			{
				setScrollerActive(Model.DisplayedShopItem);
			}
		}

		List<ShopItems.ShopItemPresenter> currencyPresenterCreator()
		{
			var soft = MetaData.Instance.AllSoftCurrency;
			var hard = MetaData.Instance.AllHardCurrency;
			var boxes = MetaData.Instance.AllBoxCurrency;

			_numberOfBoxShopItems = 0;
			// onScrollToHard and onScrollToSoft use these counts, so they must match the order in
			// which presenters are added below.
			_numberOfHardShopItems = hard.Count;

			var itemPresenters = new List<ShopItems.ShopItemPresenter>();
			for (int i = 0; i < boxes.Count; i++)
			{
				// Inactive boxes get no card and are not counted, which keeps the indices in line
				// with the actual list.
				if (!boxes[i].IsActive)
				{
					continue;
				}
				itemPresenters.Add(AddDependant(new GachaItemPresenter(_masterGachaItemView, boxes[i])));
				_numberOfBoxShopItems++;
			}

			for (int i = 0; i < hard.Count; i++)
			{
				itemPresenters.Add(AddDependant(new HardCurrencyItemPresenter(_masterHardCurrencyItemView, hard[i])));

			}
			for (int i = 0; i < soft.Count; i++)
			{
				itemPresenters.Add(AddDependant(new SoftCurrencyItemPresenter(_masterSoftCurrencyItemView, soft[i])));
			}

			return itemPresenters;
		}
		void openCurrencyScroller()
		{
			setScrollerActive(ShopItemType.Currency);
			ShopButtonPressed?.Invoke(ShopItemType.Currency);
		}

		void openDailyDealsScroller()
		{
			setScrollerActive(ShopItemType.DailyDeal);
			ShopButtonPressed?.Invoke(ShopItemType.DailyDeal);
		}

		void setScrollerActive(ShopItemType type)
		{
			foreach (var scroller in Scrollers)
			{
				scroller.Value.SetActive(scroller.Key == type);
			}
		}

		void onScrollToHard()
		{
			// Targets the last box card, just before the first hard card. With no boxes, Math.Max
			// keeps the index at 0, which scrolls to the start.
			Scrollers[ShopItemType.Currency].GotoIndex(Math.Max(0, _numberOfBoxShopItems - 1));
		}

		void onScrollToSoft()
		{
			// Example: 2 boxes and 3 hard items give index 4, the last hard card, just before the
			// first soft card.
			Scrollers[ShopItemType.Currency].GotoIndex(_numberOfBoxShopItems + _numberOfHardShopItems - 1);
		}
	}
}
