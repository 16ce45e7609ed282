/*
 * Profile display view that raises events for its change button and for a new player name.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.PlayerProfile
{
    public interface IPlayerProfileDisplayScreenView : IScreenView
    {
        event Action ChangeButtonPressed;
        
        event Action<string> UpdatePlayerName;
    }
}
