/*
 * Battle-royale gameplay screen. On top of the base gameplay screen it adds the player
 * leaderboard, a ball-by-ball strip, a ball-score view and bowler UI, and wires them to game
 * runner and scorer events. Loading runs in a set order: CreatePhysicals creates the leaderboard
 * frames, the leaderboard settings load before the base content, then events are subscribed and
 * finishLoad binds everything to the screen layout. From the second round of each over on, it also
 * checks whether the human player is in the over's last places. When so, it shows a looping fill
 * indicator and tells the game audio.
 */
using System.Collections;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.GameLeaderboarScreen;
using StickCricket.View.Screens.Game.GameBallScoreScreen;
using StickCricket.View.Screens.Game.GameBallsScreen;
using StickCricket.View.Screens.Game.GameBowlerScreen;
using Tech.Flow;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Game.GameplayScreen
{
    public class BattleRoyaleGameplayScreenView : GameplayScreenView
    {
        /// <summary>
        /// True only while the last-place warning applies to the current round; onStartOfRound sets
        /// it.
        /// </summary>
        public bool DoLastPlaceStuff { get; private set; }

        private BattleRoyalScreenLayout _layout;
        private GameLeaderboardScreenPresenter _leaderboardPresenter;
        private GamesBallsScreenView _ballsScreenView;
        private GameBallScoreView _ballScoreView;
        private GameBowlerView _bowlerUI;
        protected override object PrefabKey => _Assets._Menus._Game.GameplayScreen.BattleRoyaleGameplayScreen;

        private Image _lastPlaceIndicator;
        private bool _isLastPlace;
        private bool _hasHadFirstRound;
        
        public BattleRoyaleGameplayScreenView(Logic.Sections.GameSection section) : base(section)
        {
            // The screen itself is passed as the leaderboard's scope and added as a dependant.
            _leaderboardPresenter = AddDependant(new GameLeaderboardScreenPresenter(this));
            _bowlerUI = new GameBowlerView(this);
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            
            _leaderboardPresenter.CreatePhysicals();
            _ballsScreenView = AddDependant(new GamesBallsScreenView(this));
            _ballScoreView = AddDependant(new GameBallScoreView());
        }

        protected override IEnumerator LoadAllContent()
        {
            // Leaderboard settings must load before finishLoad lays out the frames, because the
            // slot positions come from them.
            yield return _leaderboardPresenter.LoadAsync();
            
            yield return base.LoadAllContent();
            
            // At each over start the leaderboard is reset and redrawn in start-of-over mode, which
            // shows zero scores and the null last-ball object.
            Model.GameRunner.OverStarted += (data) =>
            {
                _leaderboardPresenter.ResetScores();
                _leaderboardPresenter.UpdateLeaderboardScores(Model.GameScorerModel.GameStandings.GameStandings, true);
            };
            
            Model.GameRunner.PlayerRoundScoreReceived += _leaderboardPresenter.HandleEliminatedPanels;
            // Every standings change re-sorts the frames and refreshes their scores and panels.
            Model.GameScorerModel.StandingsUpdated += (standings) => { _leaderboardPresenter.UpdateLeaderboardScores(standings); };
            
            Model.GameRunner.OverStarted += (data) => { _ballsScreenView.ResetBallScores(); };
            Model.GameRunner.RoundStarted += (startOfRoundData) =>
            {
                _ballsScreenView.UpdateBallText(startOfRoundData.RoundNumber);
            };
            Model.GameRunner.RoundFinished += onEndOfRound;
            // Clearing this flag makes the first round of each over skip the last-place check.
            Model.GameRunner.OverStarted += (x) =>
            {
                _hasHadFirstRound = false;
            };
            HumanPlayerView.StartOfRound += onStartOfRound;
            _ballScoreView.LoadAllContent(HumanPlayerView);
            
            // Runs last because it reads the layout from Physical.GameObject after
            // base.LoadAllContent.
            finishLoad();
        }

        private void finishLoad()
        {
            _layout = Physical.GameObject.GetComponent<BattleRoyalScreenLayout>();
            
            BaseLayout = _layout.BaseLayout;
            
            _bowlerUI.PostLoad(BaseLayout);
            _ballScoreView.PostLoad(_layout.BallScoreLayout);
            // Initialise must come before InstantiateViews, because the frames are parented to
            // this body and their slots are measured against it.
            _leaderboardPresenter.Initialise(_layout.BodyGameobject);
            _leaderboardPresenter.InstantiateViews();
            _ballsScreenView.InstantiateViews();
            _ballsScreenView.Initialise(_layout.BallspanelGameobject);
            _lastPlaceIndicator = BaseLayout._LastplaceindicatorImage;
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            // The indicator starts hidden; onStartOfRound decides when it shows.
            _lastPlaceIndicator.gameObject.SetActive(false);
        }

        public override void Update()
        {
            base.Update();
            // While in last place, the fill grows by the update's delta and wraps to 0 at 1, so
            // one cycle takes about one second; at 0.02 s per update it wraps after 50 updates.
            if (_isLastPlace)
            {
                _lastPlaceIndicator.fillAmount += Service.DeltaTimeInSeconds;
                if (_lastPlaceIndicator.fillAmount >= 1)
                {
                    _lastPlaceIndicator.fillAmount = 0;
                }
            }
        }

        private void onStartOfRound()
        {
            // Skipped on the first round of each over. Later rounds warn only if the player is in
            // the last places, the current turn is 4 or more, and nobody has been eliminated this
            // over.
            if (_hasHadFirstRound)
            {
                var data = Globals.PlayerData.GetDataModel<GameScreenModel>();
                PlayerStandingsData[] standings = data.GameScorerModel.GameStandings.GameStandings;
                _isLastPlace = PlayerStandingsUtility.IsInLastPlacesInOver(standings, data.Player,
                    (int) data.GameScorerModel.Model.CurrentOver);
                var hasBallsLeft = data.GameRunner.GameModel.CurrentTurn >= 4;
                var noOnesOut = PlayerStandingsUtility.GetEliminatedPlayersInOver(standings, (int)data.GameScorerModel.Model.CurrentOver).Length <= 0;
                DoLastPlaceStuff = _isLastPlace && hasBallsLeft && noOnesOut;
                _lastPlaceIndicator.gameObject.SetActive(DoLastPlaceStuff);
                _gameAudio.HandleLastPlace(DoLastPlaceStuff);
            }
            else
            {
                _hasHadFirstRound = true;
                DoLastPlaceStuff = false;
            }
        }
        private void onEndOfRound(EndOfRoundData data)
        {
            // The human player's standings index picks their score entry, so ScoresForStandings is
            // read in the same order as Standings.
            int index = PlayerStandingsUtility.GetStandingsIndexForPlayer(data.Standings, Model.Player);
            var playerScore = data.ScoresForStandings[index];
            _ballsScreenView.UpdateBallScoreText(playerScore.LastRoundScore);
            // The per-player ball strips change only under head-to-head rules.
            _leaderboardPresenter.DoIndividualBallScores(data);
        }
    }
}
