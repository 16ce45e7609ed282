/*
 * Presents the card inventory with both the top and bottom bars shown. Entering it clears the
 * new-card flag in the player's card inventory data, and the bottom navigation bar is hidden while
 * a card popup is open.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Sections;

using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.FrontEnd.Inventory
{
	public class InventoryScreenPresenter : FrontEndScreenPresenter<IInventoryScreenView, InventoryScreenModel>
	{
		public override int ScreenID { get { return (int)FrontEndScreenType.CardInventory; } }
		public override bool ShowBottomNavigationBar { get { return true; } }
		public override bool ShowTopConsumablesBar { get { return true; } }
	
		public InventoryScreenPresenter(IScreenView view, FrontEndSection section) : base((IInventoryScreenView)view, section, "InventoryScreenPresenter")
		{
            // The view reports popup state as a bool: true on open hides the bar, false on close
            // restores it.
            View.PopupSetActive          += b =>
            {
	            if(b)
		            onCardPopupOpen();
	            else
		            onCardPopupClosed();
            };
		}

        protected override void EnteredScreen()
        {
            base.EnteredScreen();

            CardInventoryDataModel model = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            model.SetHasNewCard(false);
        }

        private void onCardPopupOpen()
        {
	        Section.SetBottomNavigationBarActive(false);
        }

        private void onCardPopupClosed()
        {
	        Section.SetBottomNavigationBarActive(true);
        }

        /// <summary>
        /// Lets other code open a card's popup by ID by forwarding it to the view's collected-card
        /// click handling.
        /// </summary>
        public void OpenBatCardPopup(uint cardID)
        {
	        View.OnCollectedCardClicked(cardID);
        }
    }
}
