/*
 * Profile view whose one event carries an updated player name.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.PlayerProfile
{
    public interface IPlayerProfileScreenView : IScreenView
    {
        event Action<string> UpdatePlayerName;
    }
}
