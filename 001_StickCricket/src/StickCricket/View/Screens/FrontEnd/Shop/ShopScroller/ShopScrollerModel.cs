/*
 * Empty model type for the shop scroller; it holds no state.
 */
using UnityEngine;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopScroller
{
	class ShopScrollerModel
	{
		
	}
}
