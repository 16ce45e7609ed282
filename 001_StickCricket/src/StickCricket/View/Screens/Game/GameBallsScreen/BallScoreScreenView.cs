/*
 * Shows one ball's outcome by keeping exactly one child mark of a prefab panel active: a wicket
 * mark, a run mark for 0, 1, 2, 3, 4 or 6, or the blank (null) mark. _currentScore tracks which
 * mark is on, so each change hides it before showing the next. PostInstantiate must run before
 * UpdateBallScore or ResetScores, because it sets the blank mark as the starting value.
 */
using StickCricket.View.Utility;
using StickCricket.View.Screens.Game.GameBallsScreen;
using System;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameBallsScreen
{
    class BallScoreScreenView : StickCricketPhysical
    {
        private Ballscorepanellayout _layout;
        private GameObject _currentScore;

        public BallScoreScreenView(Tech.Unity.Scope scope) : base(scope, "StickCricketPhysical")
        {
        }

        protected override object PrefabKey => StickCricket.Generated._Assets._Menus.Game.BallScorePanel;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            _layout = new Ballscorepanellayout(GameObject);
            // Starting on the blank mark gives the first SetActive(false) in UpdateBallScore or
            // ResetScores a real object to hide.
            _currentScore = _layout._ballscorenullGameobject;
        }

        public void SetPosition(Vector2 position)
        {
            _layout._ballscorepanelRecttransform.anchoredPosition = position;
        }

        public void UpdateBallScore(int score, bool wasWicket)
        {
            _currentScore.SetActive(false);
            // A wicket takes precedence, so the score is ignored when wasWicket is true.
            if (wasWicket)
            {
                _currentScore = _layout._ballscoreoutGameobject;
            }
            else
            {
                switch (score)
                {
                    case 0:
                        _currentScore = _layout._ballscore0Gameobject;
                        break;
                    case 1:
                        _currentScore = _layout._ballscore1Gameobject;
                        break;
                    case 2:
                        _currentScore = _layout._ballscore2Gameobject;
                        break;
                    case 3:
                        _currentScore = _layout._ballscore3Gameobject;
                        break;
                    case 4:
                        _currentScore = _layout._ballscore4Gameobject;
                        break;
                    case 6:
                        _currentScore = _layout._ballscore6Gameobject;
                        break;
                    // 7 is not a run value here; it selects the blank mark, which is how the
                    // battle royale strip clears the balls after an elimination.
                    case 7:
                        _currentScore = _layout._ballscorenullGameobject;
                        break;
                    // Any other value, such as 5 or a negative score, throws after the previous
                    // mark has already been hidden.
                    default:
                        throw new Exception("Couldnt Find Score : " + score);
                }
            }
            _currentScore.SetActive(true);
        }

        public void ResetScores()
        {
            _currentScore.SetActive(false);
            _currentScore = _layout._ballscorenullGameobject;
            _currentScore.SetActive(true);
        }

        public void SetScale (Vector3 scale)
        {
            GameObject.transform.localScale = scale;
        }
    }
}
