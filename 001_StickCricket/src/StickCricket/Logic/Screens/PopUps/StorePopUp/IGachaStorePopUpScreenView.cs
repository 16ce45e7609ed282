/*
 * Store popup for a box, set up with the box and its currency data, that raises Purchase.
 */
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Currency;
using System;

namespace StickCricket.Logic.Screens.PopUps.StorePopUp
{
    public interface IGachaStorePopUpScreenView : IPopUpScreenView
    {
        event Action Purchase;

        void Setup(Box box, BoxCurrencyData currencyData);
    }
}
