/*
 * Shows the between-rounds screen after a round win. PostLoad has the view build its entries,
 * caches the game screen model and hooks OverStarted to return to the game screen. EnteredScreen
 * then starts a 4-second countdown and fills the leaderboard. The timer only drives the countdown
 * text, and the screen change comes from the next over starting.
 */
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Sections;
using PriveZa.Screens.Presenter;
using Tech.Flow;

namespace StickCricket.Logic.Screens.Game.RoundWonScreen
{
    public class RoundWonScreenPresenter : GarteNoScreenPresenter<IRoundWonScreenView, GameScreenModel, GameSection>
    {
        public RoundWonScreenPresenter(IScreenView view, GameSection section) : base((IRoundWonScreenView)view, section, "GarteNoScreenPresenter")
        {
        }

        public override int ScreenID => (int)GameScreenType.RoundWon;

        private GameScreenModel _gameScreenModel;
        /// <summary>
        /// Countdown length in seconds; after 1 elapsed second the text shows 3.
        /// </summary>
        private const int TimeInBetweenRounds = 4;

        protected override void PostLoad()
        {
            base.PostLoad();
            this.View.InstantiateViews();
            _gameScreenModel = Core.Globals.PlayerData.GetDataModel<GameScreenModel>();
            
            StickCricket.Logic.Game.GameRunner.ClientGameRunner gameRunner = _gameScreenModel.GameRunner;
            gameRunner.OverStarted += (StartOfOverData data) => { Section.TransitionToScreen(GameScreenType.Game); };
        }
        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            transitionToGameAfterDelay();
            setupLeaderboardUI();
        }

        void transitionToGameAfterDelay()
        {
            Timer timer = NewTimerInSeconds(TimeInBetweenRounds, "Timer");

            timer.Tick += () =>
            {
                this.View.UpdateTimerText(TimeInBetweenRounds - timer.ElapsedTimeInSeconds);
            };
        }

        void setupLeaderboardUI()
        {
            StickCricket.Logic.Game.GameRunner.ClientGameRunner gameRunner = _gameScreenModel.GameRunner;

            GameModel gameModel = gameRunner.GameModel;
            PlayerStandingsData[] standings = gameModel.ScoreModel.GameStandings.GameStandings;

            for (int i = 0; i < standings.Length; ++i)
            {
                PlayerStandingsData player = standings[i];
                // Each entry is passed with its standings index, so the view receives rows in
                // standings order.
                View.SetupLeaderboardUI(i, player);
            }

            // Shows the human player's current opponent bowler.
            View.SetUI(gameRunner.HumanPlayerView.CurrentOpponentBowler);
        }
    }
}
