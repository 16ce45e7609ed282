/*
 * Presents the end-of-match result screen. PostLoad has the view build its entries, EnteredScreen
 * fills one row per player from the final standings, and the continue button moves on to the
 * rewards screen.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Game.Scoring;
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game.ResultScreen
{
    public class ResultScreenPresenter : GarteNoScreenPresenter<IResultScreenView, GameScreenModel, GameSection>
    {
        public ResultScreenPresenter(IScreenView view, GameSection section) : base((IResultScreenView)view, section, "GarteNoScreenPresenter")
        {
            View.ContinueButtonPressed += onContinueButtonClicked;
        }

        public override int ScreenID => (int)GameScreenType.ResultScreen;

        protected override void PostLoad()
        {
            base.PostLoad();

            View.InstantiateViews();
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            setupLeaderboardUI();
        }

        void onContinueButtonClicked()
        {
            Section.TransitionToScreen(GameScreenType.GameRewards);
        }

        void setupLeaderboardUI()
        {
            GameScreenModel gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();

            PlayerStandingsData[] playerStandings = gameScreenModel.GameScorerModel.GameStandings.GameStandings;

            // The loop bound is the mode's player count, not the standings length, so the
            // standings array must hold at least NumberOfPlayers entries or indexing throws.
            for (int i = 0; i < gameScreenModel.NumberOfPlayers; ++i)
            {
                View.SetupUI(i, playerStandings[i]);
            }
        }
    }
}
