/*
 * Top bar view that raises events for its soft shop, hard shop, profile and settings buttons.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Common.TopConsumablesScreen
{
    public interface ITopConsumablesScreenView : IScreenView
    {
        event Action GotoSoftShopButtonPressed;
        event Action GotoHardShopButtonPressed;
        event Action GotoProfileButtonPressed;
        event Action GotoSettingsButtonPressed;

        /// <summary>
        /// Besides the events, it can show the main profile, report whether it is active, and
        /// display soft and hard currency amounts as integers.
        /// </summary>
        void DisplayMainProfile();
        bool IsActive { get; }
        void UpdateSoftCurrencyText(int amount);
        void UpdateHardCurrencyText(int amount);
    }
}
