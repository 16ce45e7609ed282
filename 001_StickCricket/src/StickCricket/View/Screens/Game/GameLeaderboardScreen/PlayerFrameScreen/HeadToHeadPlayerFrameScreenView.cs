/*
 * Head-to-head player frame: a panel prefab parented under the GameObject given at construction,
 * showing name, star count, total score and a per-ball score strip. Each cloned frame makes its
 * own ball strip from a master GamesBallsScreenView and subscribes it to the game runner. The
 * strip's ball labels therefore follow each round, and its scores clear at each over. Position,
 * last-place, just-out and elimination calls are empty here, so the leaderboard's slot moves and
 * state panels have no visible effect on these frames.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using StickCricket.Logic.Core;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Flow;
using Tech.Unity;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen.PlayerFrameScreen
{
    public class HeadToHeadPlayerFrameScreenView : ScreenPhysical, IPlayerFrameScreenView
    {
        protected override object PrefabKey => _Assets._Menus.Game.PlayerPanel;
        private readonly GameObject ParentGameObject;
        private HeadToHeadPlayerPanelLayout _layout;
        private GameBallsScreen.GamesBallsScreenView _ballScores;
        private readonly GameBallsScreen.GamesBallsScreenView MasterBallScores;
        
        public HeadToHeadPlayerFrameScreenView(Tech.Unity.Scope scope, GameObject parentGameObject) : base(scope, "PlayerFrameScreenView")
        {
            ParentGameObject = parentGameObject;
            // The master strip serves only as a template; PostInstantiate clones it for each
            // frame.
            MasterBallScores = new GameBallsScreen.GamesBallsScreenView(Scope);
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            
            SetParent(ParentGameObject, true);
            
            _layout = GameObject.GetComponent<HeadToHeadPlayerPanelLayout>();

            // Each frame gets its own strip, built inside the layout's BallPanelParent at unit
            // scale.
            _ballScores = MasterBallScores.CloneInstantiate<GameBallsScreen.GamesBallsScreenView>();
            _ballScores.InstantiateViews();
            _ballScores.Initialise(_layout.BallPanelParent);
            _ballScores.SetChildScale(Vector3.one);

            // Subscribed in PostInstantiate, so each instantiated frame listens to the game runner
            // for itself.
            Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.RoundStarted += (startOfRoundData) =>
            {
                _ballScores.UpdateBallText(startOfRoundData.RoundNumber);
            };

            Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.OverStarted += (data) =>
            {
                _ballScores.ResetBallScores();
            };
        }
        
        public void SetProfile(PlayerData data, bool isPlayer)
        {
            _layout.NameText.text = data.PlayerName;
            _layout.TrophyText.text = data.PlayerStarsCount.ToString();
            // A new profile starts the total at 0 and clears the strip.
            _layout.ScoreText.text = "0";

            _ballScores.ResetBallScores();
        }

        public void UpdateScoreText(string score)
        {
            _layout.ScoreText.text = score;
        }

        public void UpdateBallScore(int score, bool wasWicket)
        {
            // Wraps the raw score and wicket flag in a RoundScore for the strip.
            var roundScore = new RoundScore(score, wasWicket);
            
            _ballScores.UpdateBallScoreText(roundScore);
        }
        
        public void UpdateLastballScoreText(int score)
        {}
        public void SetPosition(Vector2 position)
        {}
        public void SetLastPlacePanel(bool active)
        {}
        public void DeactivatePanel(int place)
        {}
        public void JustOutPanel(bool active)
        {}

        public Vector2 GetPosition()
        {
            return _layout.RectTransform.anchoredPosition;
        }

        public void SetProfile(PlayerData data, bool isPlayer, Color playerColour)
        {
            // The colour is ignored for head-to-head frames.
            SetProfile(data, isPlayer);
        }

        public IPlayerFrameScreenView DoCloneInstantiate()
        {
            return this.CloneInstantiate<HeadToHeadPlayerFrameScreenView>();
        }
    }
}
