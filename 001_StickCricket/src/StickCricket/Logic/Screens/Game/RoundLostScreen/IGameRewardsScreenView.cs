/*
 * End-of-match rewards view that shows both players, the result with trophy changes, a stadium
 * image and the pot size.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta.Data.Boxes;
using PriveZa.Screens.Presenter;
using System;
using UnityEngine;

namespace StickCricket.Logic.Screens.Game.RoundLostScreen
{
    public interface IGameRewardsScreenView : IScreenView
    {
        event Action OnContinueButtonPressed;
        /// <summary>
        /// This event carries a bool, the visibility state of the rewards screen.
        /// </summary>
        event Action<bool> RewardsScreenActive;

        void SetupPlayerUI(PlayerData playerData, PlayerData opponentData, int startingTrophies);

        void SetupPlayerResultUI(bool playerWin, int playerTrophiesChange, int opponentTrophiesChange);
        void SetupRewardsScreenUI(Sprite stadiumNameImage, int potSize);
        void SetupUI(int place, string reward, string trophies, int runs);
        /// <summary>
        /// The animation length comes in as a float duration.
        /// </summary>
        void DoAnimation(float duration);

        /// <summary>
        /// The box skin depends on the box and on whether the match was a win.
        /// </summary>
        void SetGachaSkin(Box box, bool wasWin);
    }
}
