/*
 * Result view that builds its entries, fills each one by index from standings data, and raises
 * continue.
 */
using StickCricket.Logic.Game.Scoring;
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.Game.ResultScreen
{
    public interface IResultScreenView : IScreenView
    {
        event Action ContinueButtonPressed;

        void SetupUI(int index, PlayerStandingsData data);
        void InstantiateViews();
    }
}
