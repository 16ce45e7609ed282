/*
 * Level select view that raises events for the level one and back buttons.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.LevelSelect
{
    public interface ILevelSelectScreenView : IScreenView
    {
        event Action LevelOneButtonPressed;
        event Action BackButtonPressed;
    }
}
