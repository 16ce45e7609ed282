using UnityEngine;
using StickCricket.Logic.Data;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Core;
using StickCricket.View.Screens.Game.GameplayScreen;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.View.Utility;
using System;
using System.Collections;
using StickCricket.Logic.Game.Data;
using Tech.Flow;
using StickCricket.Logic.Screens.Game.OverInterstitial;
using StickCricket.Logic.Utility.Analytics;
using StickCricket.Logic.Screens.Game.RoundLostScreen;
using Tech.Unity;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Networking.Packets;

namespace StickCricket.View.OnBoarding
{
    /// <summary>
    /// Drives the tutorial match by pausing the game at set onboarding states and advancing the
    /// state when each step completes.
    /// </summary>
    public class TutorialGameManager : Transient
    {

        private OnBoardingDataModel OnBoardingModel;

        private GameplayScreenView _gameScreenView;
        private GameRunner _gameRunner;

        //Keeps track of the number of balls faced,
        private int totalBallCount = 0;

        //Used so that GameObjects can activate/deactivate depending on the current onboarding state.
        public event Action<OnBoardingStates> ActivateTutorialState;


        /// <summary>
        /// Used to create and run the onboarding versions of the games.
        /// Mainly handles all of the logic during the tutorial portion of the game.
        /// </summary>
        public TutorialGameManager(GameplayScreenView gameScreenViewRef, GameRunner gameRunnerRef, Scope scope) : base("Transient")
        {
            OnBoardingModel = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();
            _gameScreenView = gameScreenViewRef;
            _gameRunner = gameRunnerRef;

            // GameStarted starts the Loading step; over and game ends route to the overloads that
            // delay before their UI step.
            _gameRunner.GameStarted += () => DoOnBoardingStep();
            _gameRunner.RoundFinished += playerScoreReceived;
            _gameRunner.OverFinished += (EndOfRoundData) => DoOnBoardingStep(EndOfRoundData);
            _gameRunner.GameFinished += (EndOfRoundData) => DoOnBoardingStep(EndOfRoundData);

        }

        /// <summary>
        /// Called after all views and models are created during the Loading Section
        /// </summary>
        public void PostLoad()
        {
            // Subscribed in PostLoad rather than the constructor because HumanPlayerView exists
            // only after the views are created.
            _gameScreenView.HumanPlayerView.StartOfRound += BowlerRunUp;
        }

        public void BowlerRunUp()
        {
            // Counts every ball, so the ninth delivery can be told apart for the wicket pause.
            totalBallCount++;

            //Before the bowler runs up, check for current onboarding state and pause the game if necessary
            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.GameIntro:


                    DoOnBoardingStep();

                    break;
                case OnBoardingStates.First_Ball_Pause:
                    _gameScreenView.HumanPlayerView.ForceInputActive(false);
                    // The delays are meant to match the time the delivery takes, so the pause
                    // lands just before the player would swing.
                    NewCoroutine(() => waitForStateActivation(4.210833f));

                    break;
                case OnBoardingStates.Second_Ball_Pause:
                    _gameScreenView.HumanPlayerView.ForceInputActive(false);
                    NewCoroutine(() => waitForStateActivation(4.2883334f));

                    break;
                case OnBoardingStates.Player_In_Control_Pause:
                    // Input is left active here, unlike the first two balls, since the player is
                    // now meant to bat freely.
                    NewCoroutine(() => waitForStateActivation(0.33f));

                    break;
                //For the Wicket Ball, this is the only time we need it to happen on the 9th ball
                //Put this in the BowlerRunUp State because we need the tutorial to pause before the player starts the swing gesture
                //If this existed in BallBowled state, it happens too late, and would be a lot more complicated
                case OnBoardingStates.Wicket_Ball_Pause:

                    //If this is the ninth ball, when this happens
                    if (totalBallCount == 9)
                    {
                        _gameScreenView.HumanPlayerView.ForceInputActive(false);
                        NewCoroutine(() => waitForStateActivation(4.08f));
                    }

                    break;
            }
        }

        /// <summary>
        /// Sends the score of each ball faced to analytics.
        /// </summary>
        private void playerScoreReceived(EndOfRoundData data)
        {
            // Assumes the human player is the first entry in ScoresForStandings.
            AnalyticsUtility.LogOnBoardingBallScore(totalBallCount, data.ScoresForStandings[0].LastRoundScore.Score);
        }

        /// <summary>
        /// Wait for the time that a balldelivery would take, then step through the onboarding step
        /// </summary>
        private IEnumerator waitForStateActivation(float timerLength)
        {
            //It seems that we must wait for the second frame, otherwise a few of the onboarding states fail
            yield return null;

            Timer waitTimer = Timer.CreateTimerForDurationInSeconds(timerLength, "Tutorial Wait timer");
            // The timer is treated as finished once it deletes itself.
            while (!waitTimer.IsDeleted)
            {
                yield return null;
            }

            // Runs with whatever state is current when the timer ends, not the state at the time
            // the wait began.
            DoOnBoardingStep();
        }

        /// <summary>
        /// Used to fire functions that will pause the game, or cause UI to show up, based on what state we are in. 
        /// </summary>
        public void DoOnBoardingStep()
        {
            Tech.General.Log.Info("Do onboarding for " + OnBoardingModel.CurrentOnBoardingState);

            // Each state either pauses the game and shows its UI, or starts a coroutine that waits
            // for the right screen; the state only moves on through CompleteOnBoardingStep.
            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.Loading:
                    // Loading has no UI, so it completes at once and moves on to GameIntro.
                    CompleteOnBoardingStep();

                    break;
                case OnBoardingStates.GameIntro:
                    ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);
                    NewCoroutine(() => stepThroughOnBoardingStep());

                    break;
                case OnBoardingStates.First_Ball_Pause:
                case OnBoardingStates.Second_Ball_Pause:
                    ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);

                    _gameRunner.Pause();
                    // The bowler animation is paused separately because pausing the runner does
                    // not freeze the animator.
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(true);
                    break;
                case OnBoardingStates.Player_In_Control_Pause:
                    ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);

                    _gameRunner.Pause();
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(true);

                    break;
                case OnBoardingStates.End_Of_Over_1_Results:
                    NewCoroutine(() => stepThroughOnBoardingStep());

                    break;
                case OnBoardingStates.Wicket_Ball_Pause:

                    //If this is the ninth ball, when this happens
                    if (totalBallCount == 9)
                    {
                        ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);

                        _gameRunner.Pause();
                        _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(true);
                    }
                    break;
                case OnBoardingStates.End_Of_Over_2_Results:
                    NewCoroutine(() => stepThroughOnBoardingStep());

                    break;
                case OnBoardingStates.Victory_UI:
                    NewCoroutine(() => stepThroughOnBoardingStep());

                    break;
                case OnBoardingStates.Game_Rewards_UI:
                    // The last step only shows its UI; nothing here pauses or advances further.
                    ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);

                    break;
            }
        }

        /// <summary>
        /// Called when the ClientGameRunner.OverFinished is called with delegate binding
        /// Used to activate tutorial UI at the end of the first over
        /// </summary>
        public void DoOnBoardingStep(EndOfOverData endRoundData)
        {
            switch (OnBoardingModel.CurrentOnBoardingState)
            {

                case OnBoardingStates.End_Of_Over_1_Results:
                    NewCoroutine(() => waitForStateActivation(3f));

                    break;
                case OnBoardingStates.End_Of_Over_2_Results:
                    NewCoroutine(() => waitForStateActivation(3f));
                    break;

            }
        }

        /// <summary>
        /// Used to activate the tutorial ui screens that appear at the end of the game
        /// </summary>
        public void DoOnBoardingStep(EndOfGameData endGameData)
        {

            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.Victory_UI:
                    // A short half-second delay before the victory UI steps in.
                    NewCoroutine(() => waitForStateActivation(0.5f));

                    break;
            }
        }

        /// <summary>
        /// Used to activate tutorial pause states that happen outside of BowlerRunUp
        /// 
        /// End of Over 1 Results - During half-a-second delay before the second over starts
        /// Player Bats Second Over UI - Paused when the player is given the option to bowl or bat
        /// </summary>
        private IEnumerator stepThroughOnBoardingStep()
        {
            bool bowlerSelectReady = false;

            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.End_Of_Over_1_Results:

                    //AI starts second over. Both the Wicket_Ball_Pause and End_Of_Over_1_Results state deal with the game briefly pausing before the start of a new over
                    yield return null;

                    while (!bowlerSelectReady)
                    {
                        // Polls once a frame until the over interstitial is the active screen;
                        // with no such screen this loops forever.
                        if (Globals.SectionController.CurrentSection != null && Globals.SectionController.CurrentSection.ScreenController.ActiveScreen is OverInterstitialScreenPresenter)
                        {
                            ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);
                            bowlerSelectReady = true;
                        }
                        yield return null;
                    }
                    // The game is paused only after the interstitial is up, so its game timer can
                    // then be held.
                    _gameRunner.Pause();
                    //We need to call this after the UI is done transitioning, so the game timer doesnt trigger during the tutorial midway
                    ((OverInterstitialScreenPresenter)Globals.SectionController.CurrentSection.ScreenController.ActiveScreen).PauseGameTimer(true);
                    yield return null;

                    break;
                    
                case OnBoardingStates.End_Of_Over_2_Results:

                    yield return null;

                    while (!bowlerSelectReady)
                    {
                        if (Globals.SectionController.CurrentSection != null && Globals.SectionController.CurrentSection.ScreenController.ActiveScreen is OverInterstitialScreenPresenter)
                        {
                            ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);
                            bowlerSelectReady = true;
                        }
                        yield return null;
                    }

                    _gameRunner.Pause();
                    //We need to call this after the UI is done transitioning, so the game timer doesnt trigger during the tutorial midway
                    ((OverInterstitialScreenPresenter)Globals.SectionController.CurrentSection.ScreenController.ActiveScreen).PauseGameTimer(true);


                    yield return null;


                    break;
                case OnBoardingStates.Victory_UI:

                    ActivateTutorialState?.Invoke(OnBoardingModel.CurrentOnBoardingState);

                    //We have to wait for the game to transition to the rewards screen until proceeding
                    //Wait for the presenter of type GamesRewardsScreenPresenter to finish transitioning in before waiting
                    bool readyToMoveOn = false;

                    while (!readyToMoveOn)
                    {
                        // Waits for the rewards screen before advancing, so Game_Rewards_UI is
                        // shown on top of it.
                        if (Globals.SectionController.CurrentSection != null && Globals.SectionController.CurrentSection.ScreenController.ActiveScreen is GamesRewardsScreenPresenter)
                        {
                            readyToMoveOn = true;
                        }

                        yield return null;
                    }

                    // The state is completed and the next step run right away, which shows the
                    // rewards UI.
                    CompleteOnBoardingStep();
                    DoOnBoardingStep();
                    break;

                case OnBoardingStates.GameIntro:

                    // Waits one frame so the pause takes effect after the game has started.
                    yield return null;

                    //This gets called the default state when the game starts
                    _gameRunner.Pause();
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(true);

                    break;
            }
        }

        /// <summary>
        /// Handles transitioning the OnboardingModel state forward if the current state can be exited normally
        /// </summary>
        public void CompleteOnBoardingStep()
        {
            Tech.General.Log.Info("Complete ob step " + OnBoardingModel.CurrentOnBoardingState);

            //After completing the last onboarding step, the ScreenController will move to the next presenter.
            //If this presenter was OverInterstitial, this means the game timer was triggered, so we updated it.
            if (_gameRunner.ServiceState == Service.State.Paused)
            {
                if (Globals.SectionController.CurrentSection != null && Globals.SectionController.CurrentSection.ScreenController.ActiveScreen is OverInterstitialScreenPresenter)
                {
                    ((OverInterstitialScreenPresenter)Globals.SectionController.CurrentSection.ScreenController.ActiveScreen).PauseGameTimer(false);
                }
                _gameRunner.Resume();
            }

            // Stays 0 for states that do not record a score, and a real score of 0 is also sent
            // through the no-score overload.
            int playerScore = 0;


            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.GameIntro:
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(false);
                    // Input stays off through the first delivery so the forced hit happens once
                    // the tutorial step is completed.
                    _gameScreenView.HumanPlayerView.ForceInputActive(false);

                    // Completing the intro does not wait for the bowler hook; it starts the
                    // first-ball timer itself.
                    NewCoroutine(() => waitForStateActivation(4.210833f));
                    break;
                case OnBoardingStates.First_Ball_Pause:
                    _gameScreenView.HumanPlayerView.ForceLeftHit();
                    _gameScreenView.HumanPlayerView.ForceInputActive(true);  
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(false);
                    break;
                case OnBoardingStates.Second_Ball_Pause:
                    _gameScreenView.HumanPlayerView.ForceRightHit();
                    _gameScreenView.HumanPlayerView.ForceInputActive(true);
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(false);
                    break;
                case OnBoardingStates.Player_In_Control_Pause:
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(false);
                    break;
                case OnBoardingStates.End_Of_Over_1_Results:

                    OverInterstitialScreenPresenter screenPresenter = (OverInterstitialScreenPresenter)Globals.SectionController.CurrentSection.ScreenController.ActiveScreen;
                    // Skipping the timer ends the interstitial straight away instead of waiting
                    // for it to run out.
                    screenPresenter.SkipGameTimer();

                    //Save this player's score, so if he gets a tutorial pause state with score, save it 
                    playerScore = _gameRunner.GameModel.ScoreModel.GetScoreForPlayer(_gameScreenView.HumanPlayerView.PlayerData).TotalScore;

                    break;
                case OnBoardingStates.Wicket_Ball_Pause:
                    _gameScreenView.HumanPlayerView.ForceLeftHit();
                    _gameScreenView.HumanPlayerView.ForceInputActive(true);
                    _gameScreenView.HumanPlayerView.Bowler.BowlerPhysical.BowlerAnimatorController.SetAnimatorPaused(false);
                    break;
                case OnBoardingStates.End_Of_Over_2_Results:

                    //Save this player's score, so if he gets a tutorial pause state with score, save it 
                    playerScore = _gameRunner.GameModel.ScoreModel.GetScoreForPlayer(_gameScreenView.HumanPlayerView.PlayerData).TotalScore;

                    break;
                case OnBoardingStates.Victory_UI:

                    playerScore = _gameRunner.GameModel.ScoreModel.GetScoreForPlayer(_gameScreenView.HumanPlayerView.PlayerData).TotalScore;
                    break;
            }

            // Only a non-zero score is passed to the model; zero takes the plain overload.
            if(playerScore == 0)
            {
                OnBoardingModel.UpdateOnBoardingState();
            }
            else
            {
                OnBoardingModel.UpdateOnBoardingState(playerScore);
            }
        }
    }
}
