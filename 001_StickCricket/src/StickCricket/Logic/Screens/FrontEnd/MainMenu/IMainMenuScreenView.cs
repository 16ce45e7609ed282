/*
 * Main menu view that raises one event per button. It shows the daily reward's collect state and
 * amount, and the daily deal time.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.MainMenu
{
    public interface IMainMenuScreenView : IScreenView
    {
        event Action ModeMenuButtonPressed;
        event Action FreeSoftButtonPressed;
        event Action AvatarButtonPressed;
        event Action StoreButtonPressed;
        event Action CardsButtonPressed;
        event Action SettingsButtonPressed;
        
        void SetDailyButtonState(bool canCollect, int rewardAmount);
        /// <summary>
        /// The time arrives already formatted as a string.
        /// </summary>
        void SetDailyDealTime(string time);
    }
}
