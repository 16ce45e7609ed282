/*
 * Layout constants for placing cards in the shop scroller.
 */
using UnityEngine;

namespace StickCricket.View.Screens.FrontEnd.Shop.ShopScroller
{
	internal class ShopScrollerDisplaySettings
	{
		public float XOffset = 250;
		public float Seperation = 450;
		public float CutoffAmount = 100;
	}
}
