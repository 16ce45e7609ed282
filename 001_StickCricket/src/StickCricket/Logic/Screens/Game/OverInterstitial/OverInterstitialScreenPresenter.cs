/*
 * Runs the countdown between overs and fills the leaderboard and bowler choice for the next over.
 * PostLoad caches the game screen model and hooks the runner's OverStarted event, and that event,
 * not the timer, moves the section back to the game screen. EnteredScreen starts an 11-second
 * timer that updates the view's countdown text and, when deleted, sends the chosen bowler to the
 * server. PauseGameTimer and SkipGameTimer act on that timer, so EnteredScreen must run before
 * either is called.
 */
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Sections;
using PriveZa.Screens.Presenter;
using Tech.Flow;

namespace StickCricket.Logic.Screens.Game.OverInterstitial
{
    public class OverInterstitialScreenPresenter : GarteNoScreenPresenter<IOverInterstitialScreenView, GameScreenModel, GameSection>
    {
        public OverInterstitialScreenPresenter(IScreenView view, GameSection section) : base((IOverInterstitialScreenView)view, section, "GarteNoScreenPresenter")
        {
        }

        public override int ScreenID => (int)GameScreenType.OverInterstitial;

        private GameScreenModel _gameScreenModel;
        /// <summary>
        /// The tick handler shows 11 minus the elapsed seconds, so 4 seconds in, the view shows 7.
        /// </summary>
        private const int TimeInBetweenRoundsInSeconds = 11;

        private Timer _transitionTimer;

        protected override void PostLoad()
        {
            base.PostLoad();
            _gameScreenModel = Core.Globals.PlayerData.GetDataModel<GameScreenModel>();

            StickCricket.Logic.Game.GameRunner.ClientGameRunner gameRunner = _gameScreenModel.GameRunner;

            // Returning to the game screen is driven by the over starting, not by the countdown
            // running out.
            gameRunner.OverStarted += (StartOfOverData data) => {Section.TransitionToScreen(GameScreenType.Game); };
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            transitionToGameAfterDelay();
            setupLeaderboardUI();
        }

        void transitionToGameAfterDelay()
        {
            _transitionTimer = NewTimerInSeconds(TimeInBetweenRoundsInSeconds, "Timer");

            _transitionTimer.Tick += () =>
            {
                View.UpdateTimerText(TimeInBetweenRoundsInSeconds - _transitionTimer.ElapsedTimeInSeconds);
            };

            _transitionTimer.Deleted += (Transient t) =>
            {
                View.SendSelectedBowlerToServer();
            };
        }

        /// <summary>
        /// This method and SkipGameTimer both use the timer created in EnteredScreen, and each
        /// throws a null reference if called before it exists.
        /// </summary>
        public void PauseGameTimer(bool setPaused)
        {
            if (setPaused)
            {
                _transitionTimer.Pause();
            }
            else
            {
                _transitionTimer.Resume();
            }
        }

        public void SkipGameTimer()
        {
            _transitionTimer.Delete();
        }

        void setupLeaderboardUI()
        {
            StickCricket.Logic.Game.GameRunner.ClientGameRunner gameRunner = _gameScreenModel.GameRunner;

            GameModel gameModel = gameRunner.GameModel;
            PlayerStandingsData[] standings = gameModel.ScoreModel.GameStandings.GameStandings;

            for (int i = 0; i < standings.Length; ++i)
            {
                PlayerStandingsData player = standings[i];
                View.SetupLeaderboardUI(player);
            }

            // The second pass hands the card deck of every player except the local human to the
            // bat comparison view.
            for (int i = 0; i < standings.Length; ++i)
            {
                PlayerStandingsData player = standings[i];

                if (player.Player != gameRunner.HumanPlayerView.PlayerData)
                {
                    View.SetBatComparisonUI(player.Player.CardDeck);
                }
            }

            setBowlerUI();
        }

        void setBowlerUI()
        {
            // Stays 0 in the first over, when no bowler has been used yet.
            uint currentBowler = 0;
            uint newBowler = _gameScreenModel.Player.CardDeck.BowlerDeckCardIDs[0];

            if (_gameScreenModel.GameRunner.GameModel.CurrentOver > 1)
            {
                currentBowler = _gameScreenModel.GameRunner.GetCurrentPlayerBowlerID();
            }

            // Picks the first deck bowler that differs from the current one. With deck [5, 7, 9]
            // and current bowler 5, the new bowler is 7, and in the first over (current 0) it is
            // 5. If every entry equals the current bowler, the deck's first entry is kept.
            for (int i = 0; i < _gameScreenModel.Player.CardDeck.BowlerDeckCardIDs.Length; ++i)
            {
                if (currentBowler != _gameScreenModel.Player.CardDeck.BowlerDeckCardIDs[i])
                {
                    newBowler = _gameScreenModel.Player.CardDeck.BowlerDeckCardIDs[i];
                    break;
                }
            }

            View.SetBowlerUI(_gameScreenModel.Player.CardDeck, currentBowler, newBowler);
        }
    }
}
