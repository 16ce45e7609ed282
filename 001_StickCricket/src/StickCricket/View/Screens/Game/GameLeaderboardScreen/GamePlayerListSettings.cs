/*
 * Unity-serialisable integer layout settings for the game player list: offsets, separation and a
 * frame move duration.
 */
using StickCricket.View.Screens.Game.GameLeaderboardScreen.PlayerFrameScreen;
using PriveZa.Screens.Presenter;
using System;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen
{
    [Serializable]
    public struct GamePlayerListSettings
    {
        public int YOffset;
        public int Seperation;
        public int XOffset;
        /// <summary>
        /// The field is an int, so the duration is held in whole units.
        /// </summary>
        public int PlayerFrameMoveDuration;
    }
}
