/*
 * Inventory view that reports popup visibility changes and accepts a clicked card ID.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Inventory
{
    public interface IInventoryScreenView : IScreenView
    {
        event Action<bool> PopupSetActive;
        void OnCollectedCardClicked(uint cardID);
    }
}
