/*
 * Drives the gameplay HUD: the over label, the ball speed, the hit-distance tracker, a marker that
 * follows the opponent's hit ball, and brief panels for bad timing or wrong direction. The
 * constructor caches objects from the layout, hides most panels, and subscribes to the runner's
 * over start and to events from the human player view. Each event then toggles panels. Delays and
 * timed panels run as coroutines registered as dependants of this service. _trackOpponentBall is
 * shared between the follow coroutine and turnOffBallTracker, which clears it to end the loop.
 */
using System.Collections;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using TMPro;
using Tech.Flow;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Game.GameplayScreen
{
    class GeneralGameplayUIView : Service
    {
        private BaseGameplayScreenLayout _layout;
        readonly GameScreenModel GameScreenModel;

        private TextMeshProUGUI _currentOverText;
        private GameObject _currentOverPanel;

        private TextMeshProUGUI _ballSpeedText;
        private GameObject _ballSpeedPanel;

        private GameObject _ballTrackerObject;
        
        private GameObject _wrongDirectionPanel;
        
        private GameObject _tooEarlyPanel;
        private GameObject _tooLatePanel;

        /// <summary>
        /// Keeps the opponent-ball follow loop running. It is set when that loop starts and cleared
        /// by turnOffBallTracker, which runs when the camera stops tracking and at the start of
        /// each round.
        /// </summary>
        private bool _trackOpponentBall;
        
        /// <summary>
        /// Expects GameView.HumanPlayerView to be set already. The current over panel and the ball
        /// tracker are not hidden here.
        /// </summary>
        public GeneralGameplayUIView(BaseGameplayScreenLayout layout, GameplayScreenView GameView) : base("Service")
        {
            this._layout = layout;
            GameScreenModel = Logic.Core.Globals.PlayerData.GetDataModel<GameScreenModel>();

            var model = GameScreenModel.GameRunner;
            model.OverStarted += updateOversTextStartOver;

            GameView.HumanPlayerView.EndOfBallDelivery += endOfRound;
            GameView.HumanPlayerView.StartOfRound += turnOffBallSpeed;
            GameView.HumanPlayerView.GameCam.CameraStoppedTracking += turnOffBallTracker;
            GameView.HumanPlayerView.BallHit += onBallHit;
            GameView.HumanPlayerView.Batter.WrongShotSelection += wrongShotDirection;
            GameView.HumanPlayerView.Batter.ShotBadTiming += badTiming;
            GameView.HumanPlayerView.OpponentBallHit += data => onOpponentBallHit(data.HitBallTransform);
            
            _currentOverText = layout._CurrentovertextTextmeshprougui;
            _currentOverPanel = layout._CurrentoverpanelGameobject;
            _ballSpeedText = layout._BallspeedtextTextmeshprougui;
            _ballSpeedPanel = layout._BallspeedpanelGameobject;
            _ballTrackerObject = layout._BallhitdistancepanelGameobject;
            _wrongDirectionPanel = layout._WrongDirectionGameobject;

            _tooEarlyPanel = layout._TooEarlyGameobject;
            _tooLatePanel = layout._TooLateGameObject;
   

            _ballSpeedPanel.SetActive(false);
            _tooLatePanel.SetActive(false);
            _tooEarlyPanel.SetActive(false);
            _wrongDirectionPanel.SetActive(false);
            _trackOpponentBall = false;
        }
        
        /// <summary>
        /// The label depends on the over number against the mode's over count. With 5 overs, over 3
        /// shows "OVER 3 of 5", over 5 shows "FINAL OVER" and over 6 shows "SUPER OVER".
        /// </summary>
        private void updateOversTextStartOver(StartOfOverData data)
        {
            _ballSpeedPanel.SetActive(false);
            
            if (data.OverNumber < GameScreenModel.GameRunner.GameModel.Settings.Mode.NumberOfOvers)
            {
                _currentOverText.text = $"OVER {data.OverNumber} of {GameScreenModel.GameRunner.GameModel.Settings.Mode.NumberOfOvers}";
            }
            else if (data.OverNumber == GameScreenModel.GameRunner.GameModel.Settings.Mode.NumberOfOvers)
            {
                _currentOverText.text = $"FINAL OVER";
            }
            else
            {
                _currentOverText.text = $"SUPER OVER";
            }

            _currentOverPanel.SetActive(true);
        }
        
        private void turnOffBallSpeed()
        {
            _ballSpeedPanel.SetActive(false);
            turnOffBallTracker();
        }
        
        /// <summary>
        /// The displayed speed is a random value within a band for the ball type. The integer
        /// Random.Range excludes its maximum, so a fast ball shows 145 to 154. Medium and slow
        /// balls behave the same way in their own bands.
        /// </summary>
        private void endOfRound(BowlingAction action)
        {
            _ballSpeedPanel.SetActive(true);
                
            int ballSpeed;
            switch (action.BallType)
            {
                case BallType.Fast:
                    ballSpeed = UnityEngine.Random.Range(145, 155);
                    break;
                case BallType.Medium:
                    ballSpeed = UnityEngine.Random.Range(115, 125);
                    break;
                default:
                    ballSpeed = UnityEngine.Random.Range(90, 100);
                    break;
                    
            }

            _ballSpeedText.text = ballSpeed + "km";
        }

        public void EmptyFunction(){}

        /// <summary>
        /// The hit-distance panel appears one second after the hit, through a timer inside a
        /// coroutine.
        /// </summary>
        private void onBallHit()
        {
            AddDependant(NewCoroutine(()=>ballTrackerTimings(), true, "Coroutine"));
        }

        private IEnumerator ballTrackerTimings()
        {
             yield return NewTimerInSeconds(1.0f, "Timer");
             _ballTrackerObject.SetActive(true);
        }

        private void onOpponentBallHit(Transform opponentBallTransform)
        {
            AddDependant(NewCoroutine(()=>followOpponentBall(opponentBallTransform), true, "Coroutine"));
        }

        /// <summary>
        /// Follows the opponent's ball every frame, mapping its screen position into canvas units.
        /// The loop stops when the flag is cleared or when the camera or the marker no longer
        /// exists.
        /// </summary>
        private IEnumerator followOpponentBall(Transform opponentBall)
        {
            _trackOpponentBall = true;
            Camera cam = Camera.main;

            Canvas canvas = _layout.GetComponentInParent<Canvas>();
            
            float canvasHeight = canvas.GetComponent<RectTransform>().rect.height;
            float scaledWidth = canvasHeight * cam.aspect;

            while (_trackOpponentBall && cam != null && _layout._OpponentBallHitRectTransform != null)
            {
                // The marker follows the ball's active state, but a ball behind the camera
                // (negative z) hides it anyway.
                _layout._OpponentBallHitRectTransform.gameObject.SetActive(opponentBall.gameObject.activeInHierarchy);
                
                Vector3 screenPoint = cam.WorldToScreenPoint(opponentBall.position);
                if (screenPoint.z < 0)
                {
                    _layout._OpponentBallHitRectTransform.gameObject.SetActive(false);
                }

                // x is scaled to a width of canvas height times the camera aspect. A 1920x1080
                // screen with canvas height 1080 gives scaledWidth 1920, leaving x unchanged.
                // Above 2000 units the point shifts left by half the excess, so a scaledWidth of
                // 2400 subtracts 200.
                screenPoint.x = screenPoint.x / Screen.width * scaledWidth;
                if (scaledWidth > 2000f)
                {
                    screenPoint.x -= ((scaledWidth - 2000f) / 2f);
                }
                screenPoint.y = screenPoint.y / Screen.height * canvasHeight;

                _layout._OpponentBallHitRectTransform.anchoredPosition = screenPoint;

                yield return null;
            }
        }

        /// <summary>
        /// Hides both trackers and clears the flag, so the follow loop exits on its next frame.
        /// </summary>
        private void turnOffBallTracker()
        {
            _ballTrackerObject.SetActive(false);
            _trackOpponentBall = false;
            _layout._OpponentBallHitRectTransform.gameObject.SetActive(false);
        }

        private void wrongShotDirection()
        {
            AddDependant(NewCoroutine(()=>showWrongDirectionPanel(), true, "Coroutine"));
        }
        
        /// <summary>
        /// Each wrong-direction event starts its own coroutine, which shows the panel for two
        /// seconds.
        /// </summary>
        private IEnumerator showWrongDirectionPanel()
        {
            _wrongDirectionPanel.SetActive(true);
            yield return NewTimerInSeconds(2.0f, "Timer");
            _wrongDirectionPanel.SetActive(false);
        }

        /// <summary>
        /// wasLate selects the too-late panel and otherwise the too-early one. Both use the same
        /// two-second display.
        /// </summary>
        private void badTiming(bool wasLate)
        {
            if (wasLate)
            {
                AddDependant(NewCoroutine(()=>showBadTimingPanel(_tooLatePanel), true, "Coroutine"));
            }
            else
            {
                AddDependant(NewCoroutine(()=>showBadTimingPanel(_tooEarlyPanel), true, "Coroutine"));
            }
        }
        
        private IEnumerator showBadTimingPanel(GameObject panel)
        {
            panel.SetActive(true);
            yield return NewTimerInSeconds(2.0f, "Timer");
            panel.SetActive(false);
        }
    }
}
