/*
 * Presents one player's leaderboard frame. It clones its own view from the shared master view,
 * forwards score, profile and panel changes to it, and slides the frame between rank slots.
 * MoveToNewPosition records a start and an end point, and each Update call from the leaderboard
 * presenter advances the slide. The slide uses unscaled time, so it is not affected by Unity's
 * time scale.
 */
using StickCricket.View.Screens.Game.GameLeaderboardScreen.PlayerFrameScreen;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Screens.Game.GameLeaderboarScreen;
using UnityEngine;

namespace StickCricket.Logic.Screens.Game.GameLeaderboarScreen.PlayerFrameScreen
{
    public class PlayerFrameScreenPresenter
    {
        public int Score { get; private set; }
        
        private readonly GameLeaderboardScreenPresenter LeaderboardPresenter;
        private bool _isMoving;
        private float _moveTimer;
        private Vector2 _startPos;
        private Vector2 _endPos;

        public PlayerFrameScreenPresenter(IPlayerFrameScreenView view, GameLeaderboardScreenPresenter leaderboardPresenter)
        {
            // Only the master is held here; _view stays null until InstantiateViews, so every
            // forwarding call has to come after it.
            MasterView = view;
            LeaderboardPresenter = leaderboardPresenter;
        }

        private IPlayerFrameScreenView _view;
        private readonly IPlayerFrameScreenView MasterView;

        public void InstantiateViews()
        {
            _view = MasterView.DoCloneInstantiate();
        }

        public void Update()
        {
            if(_isMoving)
            {
                _moveTimer += Time.unscaledDeltaTime;
                // Progress is elapsed time divided by PlayerFrameMoveDuration, and Vector2.Lerp
                // clamps it to 1. With a 0.5 s duration, the frame reaches _endPos after 0.5 s and
                // then stays there.
                SetPosition(Vector2.Lerp(_startPos, _endPos, _moveTimer/LeaderboardPresenter.View.LeaderboardSettings.PlayerFrameMoveDuration));
            }
        }

        public void SetProfile(PlayerData data, Color playerColour)
        {
            // Marks the frame as the local player's when the data equals the game model's Player.
            var isPlayer = data == Globals.PlayerData.GetDataModel<GameScreenModel>().Player;
            _view.SetProfile(data, isPlayer, playerColour);
        }

        public void SetScore(int score)
        {
            _view.UpdateScoreText(score.ToString());
        }

        public void SetPosition(Vector2 position)
        {
            _view.SetPosition(position);
        }

        public void SetScoreFromLastBall(int score)
        {
            _view.UpdateLastballScoreText(score);
        }

        public void SetLastPlacePanel(bool active)
        {
            _view.SetLastPlacePanel(active);
        }

        public void DeactivatePanel(int place)
        {
            _view.DeactivatePanel(place);
        }

        public void JustOutPanel(bool active)
        {
            _view.JustOutPanel(active);
        }

        public void UpdateBallScore(int score, bool wasWicket)
        {
            _view.UpdateBallScore(score, wasWicket);
        }

        public void MoveToNewPosition(Vector2 newPosition)
        {
            // Starting from the view's current position lets a new move take over smoothly from
            // one still in progress.
            _startPos = _view.GetPosition();
            _endPos = newPosition;
            _moveTimer = 0;
            _isMoving = true;
        }

        
    }

}
