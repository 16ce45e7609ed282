/*
 * Game won view with a single continue button event.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.Game.GameWonScreen

{
    public interface IGameWonScreenView : IScreenView
    {
        event Action ContinueButtonPressed;
    }
}
