/*
 * Lays out a strip of six ball panels, one per ball of an over; each panel is a clone of a master
 * BallScoreScreenView, parented to one of six containers from the layout. Callers must run
 * InstantiateViews and then Initialise before anything else, because Initialise parents the clones
 * and the later methods use the layout. Scores arrive in one of two ways: one ball at a time
 * through UpdateBallText and then UpdateBallScoreText, or as a whole array through HandleScores,
 * which chooses head-to-head or battle royale rules from the current game mode. ResetBallScores
 * blanks every panel and sets the ball back to 1.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Flow;
using System;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameBallsScreen
{
    public class GamesBallsScreenView : ScreenPhysical
    {
        private Ballspanellayout _layout;
        private GameObject[] _ballScoreContainers;
        private BallScoreScreenView[] _ballScorePanels;
        /// <summary>
        /// 1-based number of the ball being scored; UpdateBallScoreText subtracts one to index the
        /// panels, so values outside 1 to 6 index outside the array.
        /// </summary>
        private float _ball;

        private BallScoreScreenView _masterBallView;
        /// <summary>
        /// Captured once in the constructor from the global game screen model; battleRoyalLogic
        /// reads CurrentTurn from it.
        /// </summary>
        private readonly StickCricket.Logic.Game.GameModel GameModel;

        public GamesBallsScreenView(Tech.Unity.Scope scope) : base(scope, "Screen Physical")
        {
            _masterBallView = new BallScoreScreenView(Scope);
            GameModel = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel;
        }

        /// <summary>
        /// No prefab key; the view's GameObject is handed in through Initialise instead.
        /// </summary>
        protected override object PrefabKey => null;

        public GameObject ScreenViewGameObject { get; private set; }


        public void InstantiateViews()
        {
            // Six panels, matching the six containers that Initialise fills.
            _ballScorePanels = new BallScoreScreenView[6];
            for (int i = 0; i < _ballScorePanels.Length; i++)
            {
                _ballScorePanels[i] = _masterBallView.CloneInstantiate<BallScoreScreenView>();
            }
        }

        public void Initialise(GameObject gameObject)
        {
            ScreenViewGameObject = gameObject;

            _layout = new Ballspanellayout(ScreenViewGameObject);
            _ballScoreContainers = new GameObject[6];
            _ballScoreContainers[0] = _layout._ballscorecontainer1Gameobject;
            _ballScoreContainers[1] = _layout._ballscorecontainer2Gameobject;
            _ballScoreContainers[2] = _layout._ballscorecontainer3Gameobject;
            _ballScoreContainers[3] = _layout._ballscorecontainer4Gameobject;
            _ballScoreContainers[4] = _layout._ballscorecontainer5Gameobject;
            _ballScoreContainers[5] = _layout._ballscorecontainer6Gameobject;

            for (int i = 0; i < _ballScoreContainers.Length; i++)
            {
                // Index i pairs panel i with container i, so both arrays must be the same length.
                _ballScorePanels[i].SetParent(_ballScoreContainers[i], true);
                // A zero anchored position places each panel on its container's anchor.
                _ballScorePanels[i].SetPosition(Vector2.zero);
            }
        }


        public void UpdateBallText(uint roundNumber)
        {
            _ball = roundNumber;
        }

        public void UpdateBallScoreText(RoundScore roundScore)
        {
            _ballScorePanels[(int)_ball - 1].UpdateBallScore(roundScore.Score, roundScore.HasLostWicket);
        }

        public void ResetBallScores()
        {
            foreach (BallScoreScreenView view in _ballScorePanels)
            {
                view.ResetScores();
            }
            _ball = 1;
        }

        public void HandleScores(RoundScore[] roundScores)
        {
            // Both arrays hold one entry per ball; a mismatch draws nothing and leaves the panels
            // as they were.
            if(_ballScorePanels.Length != roundScores.Length)
            {
                return;
            }

            // The mode is read from globals on each call rather than from the GameModel field.
            GameMode mode = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.Mode;

            if (mode.UsesHeadToHeadRules())
            {
                headToHeadLogic(roundScores);
            }
            else if(mode.Type == ModeType.BattleRoyale)
            {
                battleRoyalLogic(roundScores);
            }
            else
            {
                // Modes that use neither head-to-head nor battle royale rules throw.
                throw new Exception("Mode type not setup : " + mode.Type);
            }

        }

        private void battleRoyalLogic(RoundScore[] roundScores)
        {
            // Both branches below yield CurrentTurn - 1 balls, except on turn 1, which maps to 7
            // and so draws all six. Example: CurrentTurn 3 draws balls 0 and 1, while CurrentTurn
            // 1 draws balls 0 to 5.
            int roundNum = (int)GameModel.CurrentTurn;
            if(roundNum == 1) 
            { 
                roundNum = 7; 
            }

            bool eliminated = false;
            int loopLimit;

            if(GameModel.CurrentTurn < 6 && GameModel.CurrentTurn != 1)
            {
                loopLimit = (int)GameModel.CurrentTurn - 1;
            }
            else
            {
                loopLimit = roundNum - 1;
            }

            for (int i = 0; i < loopLimit; i++)
            {
                // After the first wicket, later balls are drawn with 7, the blank mark, so nothing
                // shows past the elimination.
                if (eliminated)
                {
                    _ballScorePanels[i].UpdateBallScore(7, false);
                }
                else if (roundScores[i].HasLostWicket)
                {
                    eliminated = true;
                    _ballScorePanels[i].UpdateBallScore(roundScores[i].Score, true);
                }
                else
                {
                    _ballScorePanels[i].UpdateBallScore(roundScores[i].Score, false);
                }
            }
        }

        private void headToHeadLogic(RoundScore[] roundScores)
        {
            // Head-to-head draws every ball as given, wickets included, with no blanking after a
            // wicket.
            for (int i = 0; i < roundScores.Length; i++)
            {
                _ballScorePanels[i].UpdateBallScore(roundScores[i].Score, roundScores[i].HasLostWicket);
            }
        }

        public void SetsParent(GameObject parent)
        {
            ScreenViewGameObject.transform.SetParent(parent.transform);
        }

        public void SetScale(UnityEngine.Vector3 scale)
        {
            ScreenViewGameObject.transform.localScale = scale;
        }

        public void SetChildScale(Vector3 scale)
        {
            foreach (BallScoreScreenView view in _ballScorePanels)
            {
                view.SetScale(scale);
            }
        }

        public void SetAnchoredPosition(UnityEngine.Vector2 position)
        {
            // Moves the layout's parent rect, so Initialise must have run first.
            _layout.parentRectTransform.anchoredPosition = position;
        }

    }
}
