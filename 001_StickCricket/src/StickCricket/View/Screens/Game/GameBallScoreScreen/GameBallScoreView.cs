/*
 * Shows a short label for the result of each ball in a match. PostLoad caches the seven labels
 * from the layout and hides them. LoadAllContent subscribes to the game runner's round-finished
 * event, so PostLoad must run first or the labels are null when the first ball ends. Each result,
 * whether from that event or from ShowBallScore, starts a coroutine that shows one label for 1.5
 * seconds and then hides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Game.PlayerView;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameBallScoreScreen
{
	class GameBallScoreView : Service
	{
		GameObject _zeroObject;
		GameObject _oneObject;
		GameObject _twpObject;
		GameObject _threeObject;
		GameObject _fourObject;
		GameObject _sizObject;
		GameObject _outObject;
		GameplayBallScoreLayout _layout;
		GameScreenModel _gameModel;

		public GameBallScoreView()
		{
		}
		
		public void PostLoad(GameplayBallScoreLayout layout)
		{
			_layout = layout;
			_zeroObject = _layout._ZeroscoretextGameobject;
			_oneObject = _layout._OnescoretextGameobject;
			_twpObject = _layout._TwoscoretextGameobject;
			_threeObject = _layout._ThreescoretextGameobject;
			_fourObject = _layout._FourscoretextGameobject;
			_sizObject = _layout._SixscoretextGameobject;
			_outObject = _layout._OutscoretextGameobject;
			
			// All labels start hidden, so only the one chosen by showBallScoreText ever appears.
			_zeroObject.gameObject.SetActive(false);
			_oneObject.gameObject.SetActive(false);
			_twpObject.gameObject.SetActive(false);
			_threeObject.gameObject.SetActive(false);
			_fourObject.gameObject.SetActive(false);
			_sizObject.gameObject.SetActive(false);
			_outObject.gameObject.SetActive(false);
		}
        public void LoadAllContent(HumanPlayerView playerView)
		{

			_gameModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
			
			_gameModel.GameRunner.RoundFinished += onBallHit;
		}
		void onBallHit(EndOfRoundData data)
		{
			var player = _gameModel.Player;
			// Scores are stored by standing position, so the player's standing index is looked up
			// before the score is read.
			var playerStandings = PlayerStandingsUtility.GetStandingsIndexForPlayer(data.Standings, player);
			var playerScore = data.ScoresForStandings[playerStandings];

			NewCoroutine(() => showBallScoreText(playerScore.LastRoundScore));
		}

		public void ShowBallScore(RoundScore lastScore)
		{
			NewCoroutine(() => showBallScoreText(lastScore));
		}


        IEnumerator showBallScoreText(RoundScore lastScore)
        {
            var score = lastScore.Score;
            GameObject currentObject;

            // A lost wicket takes priority over the run count, so a ball that scored runs and also
            // lost a wicket shows the out label.
            if (lastScore.HasLostWicket)
            {
                currentObject = _outObject;
            }
            else
            {
                switch (lastScore.Score)
                {
                    case 0:
                        currentObject = _zeroObject;
                        break;
                    case 1:
                        currentObject = _oneObject;
                        break;
                    case 2:
                        currentObject = _twpObject;
                        break;
                    case 3:
                        currentObject = _threeObject;
                        break;
                    case 4:
                        currentObject = _fourObject;
                        break;
                    case 6:
                        currentObject = _sizObject;
                        break;
                    case 7:
                        currentObject = _outObject;
                        break;
                    // Only 0 to 4, 6 and 7 have a label; any other score, such as 5, throws before
                    // any label is shown.
                    default:
                        throw new Exception("Score not found : " + score);
                }
            }

            currentObject.SetActive(true);

            // Each run keeps a reference to the label it showed, so it hides that same label after
            // the wait.
            yield return NewTimerInSeconds(1.5f);
            currentObject.SetActive(false);
        }
    }
}
