/*
 * Presents the front-end Shop screen. The constructor casts the incoming view to the shop view
 * type, the presenter reports the Shop screen ID, and it asks for both the top consumables bar and
 * the bottom navigation bar to be shown.
 */
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens;
using StickCricket.Logic.Sections;
using UnityEngine;
using PriveZa.Screens.Presenter;
using Tech.Flow;
using StickCricket.Logic.Core;

namespace StickCricket.Logic.Screens.FrontEnd.Shop
{
    public class ShopScreenPresenter : FrontEndScreenPresenter<IShopScreenView, ShopScreenModel>
    {
        public ShopScreenPresenter(IScreenView view, FrontEndSection section) : base((IShopScreenView)view, section, "ShopScreenPresenter")
        {
        }

        public override int ScreenID => (int)FrontEndScreenType.Shop;
        public override bool ShowTopConsumablesBar => true;
        public override bool ShowBottomNavigationBar => true;

        void openCurrencyScroller()
        {
        }
    }
}
