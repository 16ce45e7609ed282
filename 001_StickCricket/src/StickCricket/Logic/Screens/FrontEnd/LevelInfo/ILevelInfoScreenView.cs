/*
 * Level info view with one event for its back button.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.LevelInfo
{
    public interface ILevelInfoScreenView : IScreenView
    {
        event Action BackButtonPressed;
    }
}
