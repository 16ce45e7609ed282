/*
 * Store popup for soft currency, set up from SoftCurrencyData, that raises Purchase.
 */
using StickCricket.Logic.Meta.Data.Currency;
using System;

namespace StickCricket.Logic.Screens.PopUps.StorePopUp
{
    public interface ISoftCurrencyStorePopUpScreenView : IPopUpScreenView
    {
        event Action Purchase;

        void Setup(SoftCurrencyData data);
    }
}
