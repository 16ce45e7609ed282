/*
 * Drives the local player's side of a networked cricket match: it builds the batter, bowler, ball
 * and camera objects, runs each delivery, scores the hit and exchanges packets with the server.
 * LoadGame creates the physical objects, sets them up after the scope loads, then sends
 * ReadyForGame and keeps the loading screen up until SelectBowlersForOver takes it down. For each
 * ball, RunRound starts the runRound coroutine, which bowls the ball, reads swing input inside the
 * bat window and scores the result after a fixed flight timer. Its future completes through
 * waitForRoundScore. Opponent strikes arrive through PlayerHasHitBall and are launched on their
 * own hit ball once the local bat window has closed.
 */
using System.Collections;
using System;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Bowling;
using Tech.Flow;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Cards;
using Random = UnityEngine.Random;
using StickCricket.Logic;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Camera;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Game.Sequences;
using StickCricket.View.Meta.Combined;
using StickCricket.View.PlayerCharacter;
using UnityEngine;
using StickCricket.Logic.Data;
using PriveZa.Sections;
using Tech.General;
using Tech.Unity;

namespace StickCricket.View.Game.PlayerView
{
    public class HumanPlayerView : StickCricketPlayerView
    {
        public event Action<BowlingAction, float> BallHitDelegate;
        public event Action<BowlerData, Sprite> BowlerChanged;
        public event Action<BowlingAction> EndOfBallDelivery;
        public event Action BallMissed;
        public event Action StartOfRound;
        public event Action BallHit;
        public event Action PlayerDismissal;
        public event Action BatterSwing;
        public event Action PlayerVictoryComplete;
        public event Action<CricketGameplayHitBall> OpponentBallHit;

        private readonly IServer Server;
        private readonly GameScreenModel GameScreenModel;
        private readonly IScoreGenerator ScoreGenerator;
        private readonly PlayerGameInput PlayerInput = new PlayerGameInput();

        /// <summary>
        /// True once either swing input has fired this delivery; both flags are cleared in
        /// resetForNewRound.
        /// </summary>
        private bool hasHitBall => _hasHitBallLeft || _hasHitBallRight;

        private bool _hasHitBallLeft, _hasHitBallRight;
        /// <summary>
        /// Gate for launchOpponentBall: false from the start of a round until the local bat window
        /// ends, so an opponent strike packet that arrives early is held back until then.
        /// </summary>
        private bool _canLaunchOpponentBalls;
        /// <summary>
        /// When false, runRound does not enable input at ball release; set through
        /// ForceInputActive.
        /// </summary>
        private bool allowInput = true;

        private BowlerPhysical _bowlerPhysical;
        private BatterPhysical _batterPhysical;
        private BatterPhysical _opponentBatterPhysical;

        private GameSection _section;

        public CricketGameplayBowler Bowler { get; private set; }
        public CricketGameplayBatter Batter { get; private set; }
        private CricketGameplayBallMover _ballMover;
        private CricketGameplayHitBall[] _hitBalls;
        public GameCameraController GameCam { get; private set; }
        /// <summary>
        /// In Cricket mode each player has their own hit ball, picked by the local player's index;
        /// in other modes the local ball is always slot 0, and head-to-head opponents use slot 1.
        /// </summary>
        public CricketGameplayHitBall HitBall => GameModel.GameScorerModel.Model.Settings.Mode.Type == ModeType.Cricket
            ? _hitBalls[GameModel.PlayerIndex]
            : _hitBalls[0];

        private Transient _introTransient;
        private Transient _loadingScreenActivator;

        public HumanPlayerView(PlayerData data, IServer server, ModeType modeType) : base(data, server.PacketManager, "Human Player View")
        {
            Server = server;
            GameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            ScoreGenerator = ScoreGeneratorFactory.Create(modeType);

            // The input events only set flags; checkInputTiming reads them on the bat timer's tick
            // and passes the swing on.
            PlayerInput.HitBallLeft += () => { _hasHitBallLeft = true; };
            PlayerInput.HitBallRight += () => { _hasHitBallRight = true; };
            PlayerInput.DevForceScore += (value) => DoDevSpecificHit(value);

            // Unsubscribed when this view is deleted so a removed view does not keep launching
            // opponent balls.
            PlayerHasHitBall += onPlayerHitBall;

            Deleted += (t) =>
            {
                PlayerHasHitBall -= onPlayerHitBall;
            };
        }

        public override IEnumerator LoadGame()
        {
            // Physicals are created before the base load and before Scope.Load so they are part of
            // what the scope loads.
            loadPhysicals();

            yield return base.LoadGame();

            // This handler is added on every call and never removed. _section is taken from the
            // first GameSection transition, which ends only after this load; SelectBowlersForOver
            // waits for it.
            Globals.SectionController.TransitionedToSection += (section) =>
            {
                if (section is GameSection gameSection)
                    _section = gameSection;
            };

            yield return Scope.Load();

            // Runs only after the scope has loaded, because it sets up and instantiates the
            // objects created in loadPhysicals.
            setupGame();

            Globals.LoadingScreenPresenter.ShowLoadingSpinner("Waiting for Opponent...");
            // Started before ReadyForGame is sent; it keeps the loading screen forced on until
            // SelectBowlersForOver deletes this coroutine.
            _loadingScreenActivator = NewCoroutine(keepLoadingScreenActiveUntilPlayersInGame, true, "Coroutine");
            Server.SendPacket(new ReadyForGame());
        }

        private IEnumerator keepLoadingScreenActiveUntilPlayersInGame()
        {
            // Re-activates the screen every frame so nothing else can hide it while waiting for
            // the opponent; it ends only when deleted from outside.
            while (true)
            {
                Globals.LoadingScreenPresenter.SetActive(true);
                yield return null;
            }
        }

        public void SelectNewBowler(uint bowlerID, int bowlerLevel)
        {
            SelectedBowlerID = bowlerID;
            SelectedBowlerLevel = bowlerLevel;

            // The selection is sent to the server first and then recorded in PreviousBowlerIDs.
            Server.SendPacket(new BowlerSelection(SelectedBowlerID, SelectedBowlerLevel));
            PreviousBowlerIDs.Add(bowlerID);
        }

        private void loadPhysicals()
        {
            // Only the local batter and the first player in AllPlayers that differs from
            // gameData.Player get batter physicals; with no such player the opponent physical
            // stays null.
            _batterPhysical = AddDependant(new BatterPhysical(Scope, PlayerData, CharacterDisplay.None, true));
            var gameData = Globals.PlayerData.GetDataModel<GameScreenModel>();

            for (var i = 0; i < gameData.GameScorerModel.AllPlayers.Length; i++)
            {
                if (gameData.GameScorerModel.AllPlayers[i] != gameData.Player)
                {
                    _opponentBatterPhysical = AddDependant(new BatterPhysical(Scope, gameData.GameScorerModel.AllPlayers[i], CharacterDisplay.None, true));
                    break;
                }
            }

            var bowledPhysical = AddDependant(new BowledBallPhysical(Scope));
            var cameraPhysical = AddDependant(new GameCameraPhysical(Scope));
            // One hit ball per player. This array must be filled before Batter is built, because
            // the HitBall property indexes it.
            _hitBalls = new CricketGameplayHitBall[GameModel.NumberOfPlayers];

            for (int i = 0; i < _hitBalls.Length; i++)
            {
                var hit = new HitBallPhysical(Scope);
                _hitBalls[i] = AddDependant(new CricketGameplayHitBall(hit));
            }
            _ballMover = AddDependant(new CricketGameplayBallMover(bowledPhysical));
            Batter = AddDependant(new CricketGameplayBatter(_batterPhysical, _ballMover, HitBall, GameModel));
            // The strike packet is sent before the stadium check, so the opponent is told about
            // the hit even when no stadium scene is present.
            Batter.SuccessfulBallStrike += (strikeTimingOffset, battingAction, hitForce) =>
            {
                Log.Info("Send Player Ball Strike");
                var playerBallStrike = new PlayerBallStrike(PlayerData.PlayerID, strikeTimingOffset, battingAction.HittingZone);
                Server.SendPacket(playerBallStrike);
                if (StadiumSceneReferences.Instance == null)
                    return;

                StadiumSceneReferences.Instance.BallHit(strikeTimingOffset, battingAction, hitForce);
            };

            GameCam = AddDependant(new GameCameraController(cameraPhysical));

            // The camera is driven from LateUpdate; the subscription is dropped when the camera
            // controller is deleted so the proxy does not call into a deleted object.
            GameGlobals.UnityMessageProxy.LateUpdated += GameCam.DoCameraLateUpdate;
            GameCam.Deleted += (data) => { GameGlobals.UnityMessageProxy.LateUpdated -= GameCam.DoCameraLateUpdate; };
        }

        private BowlerPhysical createBowlerPhysical(BowlerData bowler)
        {
            Log.Info("Bowler Character ID for bowler " + bowler.Data.ID + " = " + bowler.GameData.Character);
            return AddDependant(new BowlerPhysical(Scope, bowler.GameData.Character));
        }

        protected override IEnumerator SelectBowlersForOver(uint currentOver)
        {
            // _section is only set once the section controller reports a GameSection transition,
            // so this waits frame by frame for that.
            while (_section == null)
                yield return null;

            // On the first over of a player who has not finished onboarding, the bowler camera and
            // the over interstitial are skipped.
            if (Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete() || currentOver != 1)
            {
                GameCam.SwapToCameraBehaviour(StadiumEnvironmentReferences.Instance.BowlerSelectCameraSetup, 300);

                yield return _section.TransitionToScreen(GameScreenType.OverInterstitial);
            }

            // Only the first call finds the loading coroutine alive; it stops it, hides the screen
            // and resets the spinner text for later use.
            if (_loadingScreenActivator != null && !_loadingScreenActivator.IsDeleted)
            {
                _loadingScreenActivator.Delete();
                Globals.LoadingScreenPresenter.SetActive(false);
                Globals.LoadingScreenPresenter.ShowLoadingSpinner("Loading...");
            }
        }

        protected override IEnumerator PrepareForStartOfOver(uint currentOver)
        {
            Log.Info("PrepareForStartOfOver: " + currentOver);
            // Counted once per over, before the intro or the bowler is ready.
            GameModel.StatsTrackingData.OversFaced++;

            // The intro runs in parallel with bowler creation; the method waits for the bowler
            // first and then for the intro, so the over starts after whichever ends last.
            _introTransient = NewCoroutine(() => doGameIntro(currentOver));

            Tech.Flow.Coroutine createBowlerCoroutine = NewCoroutine(() => createBowler(GameScreenModel.GameRunner.HumanPlayerView.CurrentOpponentBowler));
            yield return createBowlerCoroutine;

            yield return _introTransient;
        }

        public override Transient StartRound(uint currentRound)
        {
            // Returns an already deleted transient, so anything waiting on the round start goes on
            // at once; the actual work happens in RunRound.
            return Transient.DeletedTransient();
        }

        protected override Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound)
        {
            // If the intro is still running when the first ball starts, it is cut short and the
            // camera is reset from the intro view.
            if (_introTransient != null && !_introTransient.IsDeleted)
            {
                _introTransient.Delete();
                GameCam.ResetCamera();
            }

            // The future is handed back at once and completed later by runRound through
            // waitForRoundScore.
            var futureScore = NewFuture<RoundScore>();
            Log.Info("Run round!!!!");
            GameModel.StatsTrackingData.BallsFaced++;
            NewCoroutine(() => runRound(currentRound, futureScore), true, "runRound");
            return futureScore;
        }

        private IEnumerator doGameIntro(uint currentOver)
        {
            _ballMover.Reset();

            // Same onboarding rule as SelectBowlersForOver: the first over of an unfinished
            // onboarding has no intro screen or minimum wait.
            if (Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete() || currentOver != 1)
            {
                // The screen transition is not awaited; the 6-second timer below sets the intro's
                // minimum length.
                _section.TransitionToScreen(GameScreenType.Intro);
                GameCam.SwapToCameraBehaviour(StadiumEnvironmentReferences.Instance.introCamera, 300);

                var gameIntroMinimumTimer = NewTimerInSeconds(6, "Intro timer");
                yield return gameIntroMinimumTimer;
            }
        }

        private void setupGame()
        {
            _ballMover.Setup();

            for (int i = 0; i < _hitBalls.Length; i++)
            {
                _hitBalls[i].Setup(i);
            }

            Batter.Setup();
            GameCam.SetupCamera();

            // These subscriptions are made on the ball chosen by HitBall at setup time.
            HitBall.groundTriggered += StadiumSceneReferences.Instance.GroundHit;
            HitBall.boundaryTriggered += StadiumSceneReferences.Instance.BoundaryHit;
            HitBall.boundaryTriggered += (value)=> GameCam.BoundaryHit();
            _opponentBatterPhysical.Instantiate();
            _opponentBatterPhysical.GameObject.SetActive(false);
            // When the game runner reports a finished round, the local hit ball stops reacting to
            // ground and boundary triggers.
            GameScreenModel.GameRunner.RoundFinished += (value) =>
            {
                HitBall.ignoreTriggersAfterRoundEnd();
            };
        }

        private IEnumerator runRound(uint currentRound, Future<RoundScore> futureScore)
        {
            // Normally PrepareForStartOfOver has already created the bowler; this covers a round
            // that starts without one.
            if (Bowler == null)
                yield return createBowler(CurrentOpponentBowler);

            resetForNewRound();
            // One frame passes after the reset before the run-up begins.
            yield return null;

            yield return Bowler.DoRunup();

            Bowler.BowlerBallReleased();

            if (allowInput)
                PlayerInput.SetEnabled(true);

            var ballMovement = _ballMover.BowlBall(CurrentOpponentDelivery, CurrentOpponentBowler);
            // The timer runs for the ball's full travel time, but the loop below only waits up to
            // BallBatTime; swings are taken from each tick, and deleting the timer turns input
            // off.
            var ballBatTimer = NewTimerInSeconds(CurrentOpponentDelivery.BallTravelTime);

            ballBatTimer.Tick += () => checkInputTiming(ballBatTimer);
            ballBatTimer.Deleted += t => { PlayerInput.SetEnabled(false); };

            // Bat window loop. With the forced dev score on, the swing is made automatically as
            // soon as the timer passes BallPerfectTime while input is still enabled.
            while (ballBatTimer.ElapsedTimeInSeconds < CurrentOpponentDelivery.BallBatTime)
            {
                if (BattingDevTools.IsForcedScoreEnabled && BattingDevTools.ForcedDevScore > 0 && PlayerInput.IsEnabled &&
                    ballBatTimer.ElapsedTimeInSeconds > CurrentOpponentDelivery.BallPerfectTime)
                {
                    PlayerInput.SetEnabled(false);
                    ForceDevScore(BattingDevTools.ForcedDevScore);
                }

                _batterPhysical.BatterAnimatorController.UpdateLeaningPreparation(ballBatTimer.ElapsedTimeInSeconds, CurrentOpponentDelivery.BallPerfectTime);
                yield return null;
            }

            PlayerInput.SetEnabled(false);
            // From here on any queued opponent strike may be launched.
            _canLaunchOpponentBalls = true;

            Log.Info("Hit timing " + ballBatTimer.ElapsedTimeInSeconds);

            strikeBall(CurrentOpponentDelivery, ballBatTimer.ElapsedTimeInSeconds);

            // A non-zero BallStrikeTime means the batter connected; the bowled ball's movement is
            // stopped and the camera follows the hit ball for the time left after perfect timing.
            if (Batter.BallStrikeTime != 0)
            {
                BallHit?.Invoke();

                //Continue flight of ball with camera tracking
                ballMovement.Delete();

                var timingRemaining = Batter.BallStrikeTime - CurrentOpponentDelivery.BallPerfectTime;
                GameCam.BeginFollowBallObject(HitBall.HitBallTransform, Batter.CurrentBattingAction.HittingZone, timingRemaining);
            }
            else if (Batter.BatterOut)
            {
                PlayerDismissal?.Invoke();
                // Time left until the ball reaches the stumps, measured from the end of the bat
                // window, so the dismissal sequence can line up with it.
                var timingRemaining = CurrentOpponentDelivery.BallStumpsTime - ballBatTimer.ElapsedTimeInSeconds;

                if (StadiumSceneReferences.Instance != null)
                    StadiumSceneReferences.Instance.BatterDismissal(timingRemaining);
            }
            else
            {
                // A ball that hits the batter's body stops moving; a clean miss keeps travelling.
                if (Batter.BatterBodyHit)
                {
                    ballMovement.Delete();
                }

                BallMissed?.Invoke();
            }

            Bowler.BallResultReceived(Batter.BatterOut);
            EndOfBallDelivery?.Invoke(CurrentOpponentDelivery);
            // Scoring waits for the fixed hit-ball timer so that the ball has landed or left the
            // field first.
            var futureHitBallScore = finishHitBallOnTimer();
            yield return futureHitBallScore;

            // Scores under 4 turn off the ball's triggers so a late boundary or ground contact
            // cannot change the result after it is taken.
            if (futureHitBallScore.Value.Score < 4)
            {
                HitBall.ignoreTriggersAfterRoundEnd();
            }

            if (StadiumSceneReferences.Instance != null)
                StadiumSceneReferences.Instance.BallResult(futureHitBallScore.Value.Score);

            var playerRoundScore = new PlayerRoundScore(PlayerData.PlayerID, currentRound, futureHitBallScore.Value);
            Log.Info("Send Player Round Score: " + playerRoundScore);
            Server.SendPacket(playerRoundScore);

            Log.Info("Wait for score...");
            // Sending the local score does not end the round; the future only completes once
            // waitForRoundScore gets the round's score.
            yield return waitForRoundScore(currentRound, futureScore);
            Log.Info("Got Score!");
        }

        private void resetForNewRound()
        {
            // Clearing these flags prevents a swing or a launch gate from the last ball carrying
            // into this one.
            _hasHitBallLeft = false;
            _hasHitBallRight = false;
            _canLaunchOpponentBalls = false;

            //Bowling sequence
            Bowler.Reset();
            _ballMover.Reset();

            //Batting sequence
            Batter.Reset();
            for (int i = 0; i < _hitBalls.Length; i++)
                _hitBalls[i].ResetBall();

            GameCam.ResetCamera();

            if (StadiumSceneReferences.Instance != null)
                StadiumSceneReferences.Instance.TurnStarted();

            StartOfRound?.Invoke();
        }

        private void passHitInput(Bowler bowlerData, BowlingAction deliveryData, float ballTime)
        {
            // When both flags are set, for example by ForceDevScore on a delivery that can be hit
            // either side, the left strike wins.
            if (_hasHitBallLeft)
            {
                Batter.AttemptToStrikeBallLeft(bowlerData, deliveryData, ballTime);
            }
            else
            {
                Batter.AttemptToStrikeBallRight(bowlerData, deliveryData, ballTime);
            }

            BallHitDelegate?.Invoke(deliveryData, ballTime);
            logTimingAnalytic(ballTime, deliveryData);
        }

        private void strikeBall(BowlingAction deliveryData, float currentTimer)
        {
            Batter.StrikeBall(deliveryData, currentTimer);
        }

        private Future<RoundScore> finishHitBallOnTimer()
        {
            var futureScore = new Future<RoundScore>("Future");

            // Fudge factor to ensure ball lands / finishes in flight before processing the result
            var hitBallTimer = NewTimerInSeconds(5, "Hit Ball Travel Timer");
            // The score is taken when the 5-second timer ends, not when the ball stops.
            hitBallTimer.Deleted += (t) =>
            {
                var roundScore = getHitBallScore();
                futureScore.SetValue(roundScore);
            };

            return futureScore;
        }

        private RoundScore getHitBallScore()
        {
            var data = GameScreenModel.GameRunner.GameModel;

            // A boundary or other trigger the ball hit decides the score directly; only when none
            // fired is the distance travelled mapped through the stadium data.
            ScoreType scoreType = HitBall.GetTriggerHitValues();

            //Hit the ground, check for distance moved then map to score.
            if (scoreType == ScoreType.None)
            {
                var distance = HitBall.GetDistanceTravelled();

                var stadiumCalc = new ScoreHitCalculator();
                scoreType = stadiumCalc.GetScoreForDistance(data.Settings.StadiumData, distance);

                // The wicket override is applied only inside the no-trigger branch, so a triggered
                // result stands even when the batter is out.
                if (Batter.BatterOut)
                {
                    scoreType = ScoreType.Wicket;
                    GameScreenModel.StatsTrackingData.WasWicket = true;
                }
            }

            if (scoreType == ScoreType.Six)
            {
                GameModel.StatsTrackingData.TotalSixes++;
            }
            else if (scoreType == ScoreType.Four)
            {
                GameModel.StatsTrackingData.TotalFours++;
            }

            // The score type is turned into runs by the mode's generator; the wicket flag goes
            // with the result separately from the run count.
            int score = ScoreGenerator.GenerateScore(scoreType);
            // Every round's runs are added here, so the field holds a running match total.
            GameModel.StatsTrackingData.HighestMatchScore += score;

            return new RoundScore(score, scoreType == ScoreType.Wicket);
        }

        private void checkInputTiming(Timer timerRef)
        {
            // Fires on the first tick after a press while input is enabled; disabling input right
            // after means only one swing per delivery reaches the batter.
            if (hasHitBall && PlayerInput.IsEnabled)
            {
                BatterSwing?.Invoke();
                passHitInput(CurrentOpponentBowler, CurrentOpponentDelivery, timerRef.ElapsedTimeInSeconds);
                PlayerInput.SetEnabled(false);
            }
        }

        private void DoDevSpecificHit(int scoreGoal)
        {
            // Offsets from perfect time, as fifths of half the current timing range, get smaller
            // as the wanted score rises. For example, a range of 0.2 gives 0.1; goal 2 gives 0.06
            // and goal 6 gives 0. Any other goal leaves the offset at 0.
            var timingRange = GameModel.DefaultBatterStats.GetCurrentTimingRange(0) / 2;
            float timeOffset = 0.0f;

            switch (scoreGoal)
            {
                case 0:
                    timeOffset += timingRange * 5 / 5;
                    break;
                case 1:
                    timeOffset += timingRange * 4 / 5;
                    break;
                case 2:
                    timeOffset += timingRange * 3 / 5;
                    break;
                case 3:
                    timeOffset += timingRange * 2 / 5;
                    break;
                case 4:
                    timeOffset += timingRange * 1 / 5;
                    break;
                case 6:
                    timeOffset += timingRange * 0 / 5;
                    break;
            }

            // NextInt(0, 2) yields 0 or 1, so the hit is early or late with equal odds.
            var posOrNeg = Tech.General.Random.NextInt(0, 2);
            if (posOrNeg == 1)
                timeOffset = -timeOffset;

            timeOffset += CurrentOpponentDelivery.BallPerfectTime;

            Log.Info("Dev hit " + scoreGoal + " with time at " + timeOffset);

            // Left is preferred when the delivery allows both sides; if it allows neither, no
            // strike is attempted but BallHitDelegate still fires.
            if (CurrentOpponentDelivery.CanHitLeft)
            {
                Batter.AttemptToStrikeBallLeft(CurrentOpponentBowler, CurrentOpponentDelivery, timeOffset);
            }
            else if (CurrentOpponentDelivery.CanHitRight)
            {
                Batter.AttemptToStrikeBallRight(CurrentOpponentBowler, CurrentOpponentDelivery, timeOffset);
            }

            BallHitDelegate?.Invoke(CurrentOpponentDelivery, timeOffset);
        }

        private void onPlayerHitBall(PlayerBallStrike playerBallStrike)
        {
            NewCoroutine(() => launchOpponentBall(playerBallStrike));
        }

        private IEnumerator launchOpponentBall(PlayerBallStrike playerBallStrike)
        {
            // Waits until the local bat window has closed for the current ball; resetForNewRound
            // closes the gate again for the next one.
            while (!_canLaunchOpponentBalls)
            {
                yield return null;
            }

            if (GameModel.GameScorerModel.Model.Settings.Mode.Type == ModeType.Cricket)
            {
                // The striking player is found by ID, and their index in AllPlayers picks the
                // matching hit ball.
                for (int i = 0; i < GameModel.GameScorerModel.AllPlayers.Length; i++)
                {
                    var playerData = GameModel.GameScorerModel.AllPlayers[i];
                    if (playerData.PlayerID == playerBallStrike.PlayerID)
                    {
                        var hitBall = _hitBalls[i];
                        var battingAction = BattingActionHelper.GetBattingAction(GameModel, (BattingStrikeZone) playerBallStrike.BattingHitZone);
                        var battingCalculations = new CricketBattingCalculations();
                        // The launch is computed from the local delivery, the local batter's
                        // position and the bowler's start point, with only the timing offset and
                        // hit zone coming from the packet.
                        var hitData = battingCalculations.GetLaunchData(GameModel, CurrentOpponentDelivery, playerBallStrike.BallHitPerfectTimeOffset, battingAction, _batterPhysical.WorldPosition, _ballMover.StartPos);
                        hitBall.LaunchBall(hitData);
                    }
                }
            }
            else if (GameModel.GameScorerModel.Model.Settings.Mode.UsesHeadToHeadRules())
            {
                // In head-to-head modes the opponent's ball always uses slot 1 and listeners are
                // told of it; modes that match neither branch launch nothing.
                var hitBall = _hitBalls[1];
                var battingAction = BattingActionHelper.GetBattingAction(GameModel, (BattingStrikeZone) playerBallStrike.BattingHitZone);
                var battingCalculations = new CricketBattingCalculations();
                var hitData = battingCalculations.GetLaunchData(GameModel, CurrentOpponentDelivery, playerBallStrike.BallHitPerfectTimeOffset, battingAction, _batterPhysical.WorldPosition, _ballMover.StartPos);
                hitBall.LaunchBall(hitData);
                OpponentBallHit?.Invoke(hitBall);
            }
        }

        private void ForceDevScore(int devScore)
        {
            // A forced 4 swings 0.05 seconds after perfect time; a 6 or any other value swings
            // exactly on perfect time.
            float timeOffset = CurrentOpponentDelivery.BallPerfectTime;
            switch (devScore)
            {
                case 4:
                    timeOffset += 0.05f;
                    break;
                case 6:
                    timeOffset += 0.0f;
                    break;
            }

            // Both flags may be set; passHitInput then strikes left.
            if (CurrentOpponentDelivery.CanHitLeft)
            {
                _hasHitBallLeft = true;
            }
            if (CurrentOpponentDelivery.CanHitRight)
            {
                _hasHitBallRight = true;
            }

            passHitInput(CurrentOpponentBowler, CurrentOpponentDelivery, timeOffset);
        }

        private IEnumerator createBowler(Bowler bowler)
        {
            var bowlerData = GameGlobals.MetaData.BowlerData[bowler.ID];

            // The previous bowler and its physical are deleted before the new one is created, so
            // only one bowler exists at a time.
            _bowlerPhysical?.Delete();
            Bowler?.Delete();

            _bowlerPhysical = createBowlerPhysical(bowlerData);
            // The bowler's physical must finish its async load before the gameplay bowler wraps
            // it.
            yield return _bowlerPhysical.LoadAsync();

            Bowler = AddDependant(new CricketGameplayBowler(_bowlerPhysical));
            Bowler.Setup();

            // The bowler's card ID is worked out from its item ID, and the collected-card sprite
            // is sent out with the bowler data.
            var metaCardData = GameGlobals.MetaData.CardsData[Card.CalculateCardIDFromItemID(CardType.Bowler, bowler.ID)];
            var bowlerTexture = GameGlobals.CardSpriteManager.CollectedCardVisuals[metaCardData.GameData.CardVisualCollected];
            BowlerChanged?.Invoke(bowlerData, bowlerTexture);
            // BowlerAnimationID is stored as a string; int.Parse throws if it is not a whole
            // number.
            Bowler.SetBowler(int.Parse(bowlerData.GameData.BowlerAnimationID));
        }

        public void ForceInputActive(bool isActive)
        {
            // Storing the flag also affects later rounds, since runRound only enables input at
            // ball release when it is set.
            allowInput = isActive;
            PlayerInput.SetEnabled(isActive);
        }

        public void ForceLeftHit()
        {
            // Sets exactly one side, so passHitInput's left-first rule cannot pick the other side.
            _hasHitBallLeft = true;
            _hasHitBallRight = false;
        }

        public void ForceRightHit()
        {
            _hasHitBallLeft = false;
            _hasHitBallRight = true;
        }

        private void logTimingAnalytic(float timing, BowlingAction deliveryData)
        {
            // The lower bound mirrors BallBatTime around BallPerfectTime; with perfect 1.0 and bat
            // 1.2 it is 0.8, and a swing at 1.1 gives (1.1-0.8)/(1.2-0.8)=0.75, scaled to 75.
            var lowerTimingBounds = deliveryData.BallPerfectTime - (deliveryData.BallBatTime - deliveryData.BallPerfectTime);
            var timing01 = (timing - lowerTimingBounds) / (deliveryData.BallBatTime - lowerTimingBounds);
            Mathf.Clamp01(timing01);
            timing01 *= 100;
        }

        public void DoGameVictory(bool hasPlayerWon)
        {
            // A new victory sequence is made for each call, and its completion is relayed through
            // this view's own PlayerVictoryComplete event.
            var victorySequence = new GameVictorySequence(Scope, this, _opponentBatterPhysical);
            victorySequence.PlayerVictoryComplete += () => { PlayerVictoryComplete?.Invoke(); };
            victorySequence.DoGameVictory(hasPlayerWon);
        }
    }
}
