/*
 * Shop view whose button event carries the item type that was pressed, either currency or daily
 * deal.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Shop
{
	public enum ShopItemType
	{
		Currency,
		DailyDeal,
	}

    public interface IShopScreenView : IScreenView
    {
        event Action<ShopItemType> ShopButtonPressed;
    }
}
