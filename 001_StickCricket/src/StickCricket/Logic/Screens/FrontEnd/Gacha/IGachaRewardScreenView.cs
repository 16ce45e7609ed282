/*
 * Reward reveal view that reports how many rewards it holds, steps through cards by index, and can
 * reset its animation.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Gacha
{
    public interface IGachaRewardScreenView : IScreenView
    {
        int NumberOfRewards { get; }

        event Action NextCardButtonPressed;

        void FirstTap();
        void NextCard(int index);
        void ResetAnimation();
    }
}
