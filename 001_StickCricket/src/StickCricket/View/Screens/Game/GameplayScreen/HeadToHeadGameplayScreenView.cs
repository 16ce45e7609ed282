/*
 * Runs the in-match HUD for a two-sided game. It shows ball-by-ball score strips and per-ball
 * score pop-ups for the player and the opponent, running totals, the opponent's bowler card with a
 * split name, the player's bat card, and panels flagging a special shot or special delivery.
 * CreatePhysicals registers the dependent score views. LoadAllContent loads both cards, subscribes
 * to game runner and model events, then binds the layout in finishLoad. From then on, game start
 * fills names and trophies, round start updates the ball labels and bowler card, over start clears
 * the strips, and round end writes scores.
 */
using System.Collections;
using StickCricket.Logic.Game.BowlerSelection;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Sections;
using StickCricket.View.Screens.Game.GameBallsScreen;
using StickCricket.View.Screens.Game.GameBallScoreScreen;
using StickCricket.View.Screens.Game.GameplayScreen;
using StickCricket.View.Screens.Inventory;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameplayScreen 
{
    public class HeadToHeadGameplayScreenView : GameplayScreenView
    {
        private HeadToHeadGameplayLayout _layout;

        private GamesBallsScreenView _opponentBallScores;
        private GamesBallsScreenView _playerBallScores;
        private GameBallScoreView _playerBallScoreView;
        private GameBallScoreView _opponentBallScoreView;
        private GameCardView _opponentBowlerCard;
        private GameCardView _playerBatCard;
        
        public HeadToHeadGameplayScreenView(GameSection section) : base(section)
        {
            // The cards are only created here; their assets load later in LoadAllContent, and they
            // are placed under the layout in finishLoad.
            _opponentBowlerCard = new GameCardView(SectionScope, CardType.Bowler, false);
            _playerBatCard = new GameCardView(SectionScope, CardType.Bat, false);
        }
        protected override object PrefabKey
        {
            get { return StickCricket.Generated._Assets._Menus._Game.GameplayScreen.HeadToHeadGameplayScreen; }
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            // AddDependant hands back the view it registers, which is why its result can be stored
            // directly.
            _opponentBallScores = AddDependant(new GamesBallsScreenView(this));
            _playerBallScores = AddDependant(new GamesBallsScreenView(this));
            _playerBallScoreView = AddDependant(new GameBallScoreView());
            _opponentBallScoreView = AddDependant(new GameBallScoreView());
        }
        /// <summary>
        /// The cards load before the event hooks are added, so no RoundStarted, GameStarted or
        /// OnSetupBowlerCard reaches the handlers before the cards and _layout exist.
        /// </summary>
        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
            yield return _opponentBowlerCard.LoadAsync();
            yield return _playerBatCard.LoadAsync();
            
            Model.GameRunner.RoundFinished += onEndOfRound;
            Model.GameRunner.OverStarted += data => resetPlayerPanelScores();
            // Both strips get the same round number as their ball label at the start of each
            // round.
            Model.GameRunner.RoundStarted += startOfRoundData => _playerBallScores.UpdateBallText(startOfRoundData.RoundNumber);
            Model.GameRunner.RoundStarted += startOfRoundData => _opponentBallScores.UpdateBallText(startOfRoundData.RoundNumber);
            Model.GameRunner.RoundStarted += data => updateBowlerCard();
            Model.OnSetupBowlerCard += updateBowlerCard;
            Deleted += t =>
            {
                Model.OnSetupBowlerCard -= updateBowlerCard;
            };
        
            Model.GameRunner.GameStarted += setupProfiles;

            HumanPlayerView.Batter.BatterBeginsSpecialShot += showSpecialShot;
            HumanPlayerView.EndOfBallDelivery += checkSpecialDelivery;
            
            // Runs in the same frame as the hooks, so _layout is set before any of them can run.
            finishLoad();
        }

        private void finishLoad()
        {
            // The HeadToHeadGameplayLayout component must be on the prefab's root object.
            // BaseLayout is given to the base class so the shared gameplay HUD uses the same
            // layout.
            _layout = Physical.GameObject.GetComponent<HeadToHeadGameplayLayout>();
            BaseLayout = _layout.BaseLayout;
            // Each strip instantiates its child views before being initialised against its layout
            // slot.
            _opponentBallScores.InstantiateViews();
            _opponentBallScores.Initialise(_layout.OpponentBallScores);
            _opponentBallScores.SetChildScale(Vector3.one);
            _playerBallScores.InstantiateViews();
            _playerBallScores.Initialise(_layout.PlayerBallScores);
            _playerBallScores.SetChildScale(Vector3.one);
            _playerBallScoreView.PostLoad(_layout.PlayerIndiviadulBallScore);
            _opponentBallScoreView.PostLoad(_layout.OpponentIndividualBallScore);

            _opponentBowlerCard.Instantiate();
            _opponentBowlerCard.AnchorBaseCardToParent(_layout._BowlerParentObj);
            _playerBatCard.Instantiate();
            _playerBatCard.AnchorBaseCardToParent(_layout.BatParentObj);
            
                        
            // The totals start at "0" because they are otherwise only written at the end of a
            // round.
            _layout.PlayerScoreText.text = "0";
            _layout.OpponenetScoreText.text = "0";
            resetPlayerPanelScores();
        }

        private void setupProfiles()
        {
            // The entry whose index equals Model.PlayerIndex fills the player side, and every
            // other entry writes the opponent side. With more than two players, the last
            // non-player entry is the one left showing. The special panels are also hidden at the
            // start of the game.
            for (int i = 0; i < Model.GameScorerModel.AllPlayers.Length; i++)
            {
                if (i == Model.PlayerIndex)
                {
                    _layout.PlayerNameText.text = Model.GameScorerModel.AllPlayers[i].PlayerName;
                    _layout.PlayerTrophiesText.text = Model.GameScorerModel.AllPlayers[i].PlayerStarsCount.ToString();
                }
                else
                {
                    _layout.OpponentNameText.text = Model.GameScorerModel.AllPlayers[i].PlayerName;
                    _layout.OpponentTrophiesText.text = Model.GameScorerModel.AllPlayers[i].PlayerStarsCount.ToString();
                }
            }
            
            _layout.BatSpecialShotPanel.SetActive(false);
            _layout.BowlerSpecialBallPanel.SetActive(false);
        }

        private void updateBowlerCard()
        {
            uint newBowlerId = Model.GameRunner.HumanPlayerView.CurrentOpponentBowlerID;
            int newBowlerLevel  = Model.GameRunner.HumanPlayerView.CurrentOpponentBowlerLevel;
            _opponentBowlerCard.SetupCard(newBowlerId, newBowlerLevel);
            // The name is split at the first space only; for example "Ab Cd Ef" gives "Ab" and "Cd
            // Ef", and a single word leaves the second line empty.
            var splitNames = MetaData.Instance.Bowlers[newBowlerId].Name.Split(new char[] {' '}, 2);
            _layout.BowlerFirstNameText.text = splitNames[0];
            if (splitNames.Length > 1)
            {
                _layout.BowlerSecondNameText.text = splitNames[1];
            }
            else
            {
                _layout.BowlerSecondNameText.text = string.Empty;
            }
            // The player's bat card is refreshed together with the bowler card, from the player's
            // current deck.
            _playerBatCard.SetupCard(Model.Player.CardDeck.BatDeckCardID, Model.Player.CardDeck.BatDeckCardLevel);
        }

        private void showSpecialShot()
        {
            _layout.BatSpecialShotPanel.SetActive(true);
        }

        private void checkSpecialDelivery(BowlingAction currentAction)
        {
            // The bowler panel is shown only when the delivery that just ended counts as special
            // for the current opponent bowler; both panels are hidden again at round end.
            if (DeliveryCalculator.IsActionSpecialDeliveryForBowler(HumanPlayerView.CurrentOpponentBowler, currentAction))
            {
                _layout.BowlerSpecialBallPanel.SetActive(true);
            }
        }

        private void resetPlayerPanelScores()
        {
            _playerBallScores.ResetBallScores();
            _opponentBallScores.ResetBallScores();
        }

        private void onStartOfOver(StartOfOverData data)
        {
        }

        private void onEndOfRound(EndOfRoundData data)
        {
            // Row i goes to the player side when i equals Model.PlayerIndex, and to the opponent
            // side otherwise. The entry actually read is the one at the position given by row i's
            // PlayerIndex. For example, i = 0 with PlayerIndex 1 reads entry 1. The strip gets the
            // last round score, the total text gets the running total, and the pop-up shows the
            // last round score.
            for (int i = 0; i < data.ScoresForStandings.Length; i++)
            {
                if (i == Model.PlayerIndex)
                {
                    _playerBallScores.UpdateBallScoreText(data.ScoresForStandings[data.ScoresForStandings[i].PlayerIndex].LastRoundScore);
                    _layout.PlayerScoreText.text = data.ScoresForStandings[data.ScoresForStandings[i].PlayerIndex].TotalScore.ToString();
                    _playerBallScoreView.ShowBallScore(data.ScoresForStandings[data.ScoresForStandings[i].PlayerIndex].LastRoundScore);
                }
                else
                {
                    _opponentBallScores.UpdateBallScoreText(data.ScoresForStandings[data.ScoresForStandings[i].PlayerIndex].LastRoundScore);
                    _layout.OpponenetScoreText.text = data.ScoresForStandings[data.ScoresForStandings[i].PlayerIndex].TotalScore.ToString();
                    _opponentBallScoreView.ShowBallScore(data.ScoresForStandings[data.ScoresForStandings[i].PlayerIndex].LastRoundScore);
                }
            }

            _layout.BatSpecialShotPanel.SetActive(false);
            _layout.BowlerSpecialBallPanel.SetActive(false);
        }
    }
}
