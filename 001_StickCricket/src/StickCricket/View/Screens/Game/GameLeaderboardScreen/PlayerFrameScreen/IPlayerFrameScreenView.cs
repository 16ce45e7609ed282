/*
 * One player's frame on the game leaderboard. It sets its profile and colour and moves to a
 * position. It updates score text and ball results and switches last-place and just-out panels.
 */
using StickCricket.Logic.Game.Data;
using PriveZa.Screens.Presenter;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen.PlayerFrameScreen
{
    public interface IPlayerFrameScreenView
    {
        void SetProfile(PlayerData data, bool isPlayer, Color playerColour);
        Vector2 GetPosition();
        void UpdateScoreText(string score);
        void UpdateLastballScoreText(int score);
        void SetPosition(Vector2 position);
        void SetLastPlacePanel(bool active);
        void DeactivatePanel(int place);
        void JustOutPanel(bool active);
        void UpdateBallScore(int score, bool wasWicket);
        /// <summary>
        /// Returns another IPlayerFrameScreenView made as a copy of this one.
        /// </summary>
        IPlayerFrameScreenView DoCloneInstantiate();
    }
}
