/*
 * Card detail popup filled from InventoryCardData. Its upgrade and select events carry a card ID,
 * and it exposes its Physical.
 */
using StickCricket.Logic.Data;
using System;
using Tech.Unity;

namespace StickCricket.Logic.Screens.FrontEnd.Inventory
{
    public interface ICardDetailPopupView
    {
        uint CardID { get; }

        event Action<uint> CardUpgraded;
        event Action<uint> CardSelected;

        Physical ViewPhysical { get; }

        void SetupCardPopup(InventoryCardData cardData);
        void SetActive(bool active);
        /// <summary>
        /// Shows or hides the use button on its own, separately from the popup.
        /// </summary>
        void SetUseButtonActive(bool active);
    }
}
