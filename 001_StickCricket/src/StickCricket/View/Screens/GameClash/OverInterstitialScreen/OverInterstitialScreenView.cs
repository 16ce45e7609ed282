/*
 * Drives the between-overs screen of a clash game. It shows an over label, a countdown, both
 * players' score panels and a bowler picker beside comparison fill bars for the chosen bowler
 * against the current bat. CreatePhysicals builds the child views, PostLoad takes the layout from
 * the prefab, parents the children and subscribes to the game runner's OverStarted event, and
 * LoadAllContent loads identity and flag data before setting up the two ball panels under layout
 * parents. The model pushes data in through SetupLeaderboardUI, SetBatComparisonUI, SetBowlerUI
 * and UpdateTimerText. A bowler tap refreshes the comparison, and SendSelectedBowlerToServer hands
 * the chosen bowler to the human player's view.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.OverInterstitial;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Game.PlayerView;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Players;
using StickCricket.View.Screens.FrontEnd;
using StickCricket.View.Screens.GameClash.BowlerSelect;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Screens.Game.GameBallsScreen;
using StickCricket.View.Screens.View;
using PriveZa.Screens.Presenter;
using Tech.Flow;
using Tech.Unity.AssetManagement;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.GameClash.OverInterstitialScreen
{
    public class OverInterstitialScreenView : SectionScreenView<GameScreenModel, GameSection>, IOverInterstitialScreenView, IScreenView
    {
        /// <summary>
        /// Layout component read from the loaded prefab in PostLoad; each method that writes UI
        /// reaches it through this field, so they need PostLoad to have run first.
        /// </summary>
        private OverInterstitialScreenLayout _layout;
        private GameBowlerSelectView _bowlerSelectView;
        private PlayerIdentityFinder _playerIdentityFinder;
        private BowlerSelectCardPanelView _currentComparisonBowlerView;
        private GameCardView _currentComparisonBatView;
        /// <summary>
        /// Ball-by-ball panels for the local player and the opponent, registered as dependants in
        /// CreatePhysicals and filled from round scores in SetupLeaderboardUI.
        /// </summary>
        private GamesBallsScreenView _playerBallScreenView;
        private GamesBallsScreenView _opponentBallScreenView;
        private EffectivenessGraphView _effectivenessGraphView;
        private CountryFlagFinder _flagFinder;

        /// <summary>
        /// Both finders take this view as their scope and are only loaded later, in LoadAllContent.
        /// </summary>
        public OverInterstitialScreenView(GameSection section)
            : base(section, "Section Screen View")
        {
            _playerIdentityFinder = new PlayerIdentityFinder(this);
            _flagFinder = new CountryFlagFinder(this);
        }

        protected override object PrefabKey
        {
            get { return _Assets._Menus.GameClash.OverInterstitialScreen; }
        }

        /// <summary>
        /// Each yield waits for the step before it: base content first, then player identities,
        /// then country flags, so flag sprites exist before SetupLeaderboardUI looks them up; the
        /// ball panel setup below reads _layout, which PostLoad assigns.
        /// </summary>
        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();

            yield return _playerIdentityFinder.LoadAsync();

            yield return NewCoroutine(_flagFinder.LoadAsync);

            _playerBallScreenView.InstantiateViews();
            _playerBallScreenView.Initialise(_layout.PlayerPanelLayout.BallPanelParent);
            _playerBallScreenView.SetChildScale(Vector3.one);

            _opponentBallScreenView.InstantiateViews();
            _opponentBallScreenView.Initialise(_layout.OpponentPanelLayout.BallPanelParent);
            _opponentBallScreenView.SetChildScale(Vector3.one);
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();

            // The ball views are added as dependants of this view, while the bowler picker and the
            // two comparison cards are only constructed here and are instantiated and parented in
            // PostLoad.
            _playerBallScreenView = AddDependant(new GamesBallsScreenView(this));
            _opponentBallScreenView = AddDependant(new GamesBallsScreenView(this));

            _bowlerSelectView = new GameBowlerSelectView(this);
            _currentComparisonBowlerView = new BowlerSelectCardPanelView(this);
            _currentComparisonBatView = new GameCardView(this, CardType.Bat, false);
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            // Every later UI write goes through this component, so it has to be fetched before the
            // children below are parented to its objects.
            _layout = Physical.GameObject.GetComponent<OverInterstitialScreenLayout>();

            _bowlerSelectView.Instantiate();
            _bowlerSelectView.SetParent(_layout._BowlerSelectPanelObj, false);
            // Tapping a card in the picker refreshes the comparison card and the bowler fill bars
            // through onBowlerSelected.
            _bowlerSelectView.OnBowlerCardSelected += onBowlerSelected;

            _currentComparisonBowlerView.Instantiate();
            _currentComparisonBowlerView.SetParent(_layout._CurrentComparisonBowlerParentObj, false);

            _currentComparisonBatView.Instantiate();
            _currentComparisonBatView.AnchorBaseCardToParent(_layout._CurrentComparisonBatParentObj);

            // Both score panels stay hidden until SetupLeaderboardUI first receives standings
            // data.
            _layout.PlayerPanelLayout.gameObject.SetActive(false);
            _layout.OpponentPanelLayout.gameObject.SetActive(false);

            _effectivenessGraphView = new EffectivenessGraphView(_layout.EffectivenessGraphLayout);

            // The runner outlives this screen, so the Deleted handler removes the subscription;
            // without it the runner would keep calling setOverText on a removed view.
            Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.OverStarted += setOverText;
            Deleted += _ => { Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.OverStarted -= setOverText; };

            // Fills the over label straight away from a fresh StartOfOverData instead of leaving
            // it blank until the next OverStarted event.
            setOverText(new StartOfOverData());
        }

        /// <summary>
        /// First timer value received, kept as the full length of the countdown; it is only
        /// assigned while still zero, so it keeps that first value for the life of the view.
        /// </summary>
        private float startTimer;
        
        /// <summary>
        /// With a first call of 10 and a later call of 4, the label shows "4" and the radial fill
        /// is (10 - 4) / 10 = 0.6; "F0" rounds, so 4.6 shows as "5".
        /// </summary>
        public void UpdateTimerText(float timer)
        {
            if (startTimer == 0) startTimer = timer;
            
            _layout._TimertextTextmeshprougui.text = timer.ToString("F0");
            _layout.TimerRadialImage.fillAmount = (startTimer - timer) / startTimer;
        }

        public void SetupLeaderboardUI(PlayerStandingsData data)
        {
            _layout.PlayerPanelLayout.gameObject.SetActive(true);
            _layout.OpponentPanelLayout.gameObject.SetActive(true);

            GameScreenModel model = Globals.PlayerData.GetDataModel<GameScreenModel>();
            // Standings matching the local player's ID fill the player panel; any other ID fills
            // the opponent panel.
            if (model.Player.PlayerID == data.Player.PlayerID)
            {
                _layout.PlayerPanelLayout.ScoreText.text = data.Score.ToString();
                _layout.PlayerPanelLayout.NameText.text = data.Player.PlayerName;
                _layout.PlayerPanelLayout.FlagImage.sprite = _flagFinder.GetFlagForCountryCode(data.Player.PlayerCountryCode);
                _layout.PlayerPanelLayout.ProfileImage.texture = TextureUtility.Texture2DFromEncodedPNG(data.Player.PlayerAvatar);
                
                // While the scorer reports over 1 the ball panel is reset instead of being filled
                // from the round scores.
                if (model.GameScorerModel.Model.CurrentOver == 1 && model.GameScorerModel.Model.CurrentOver == 1)
                {
                    _playerBallScreenView.ResetBallScores();
                }
                else
                {
                    _playerBallScreenView.HandleScores(data.RoundScores); 
                }
            }
            else
            {
                _layout.OpponentPanelLayout.ScoreText.text = data.Score.ToString();
                _layout.OpponentPanelLayout.NameText.text = data.Player.PlayerName;
                _layout.OpponentPanelLayout.FlagImage.sprite = _flagFinder.GetFlagForCountryCode(data.Player.PlayerCountryCode);
                _layout.OpponentPanelLayout.ProfileImage.texture = TextureUtility.Texture2DFromEncodedPNG(data.Player.PlayerAvatar);

                if (model.GameScorerModel.Model.CurrentOver == 1 && model.GameScorerModel.Model.CurrentOver == 1)
                {
                    _opponentBallScreenView.ResetBallScores();
                }
                else
                {
                    _opponentBallScreenView.HandleScores(data.RoundScores); 
                }
            }
        }

        /// <summary>
        /// The bowler comparison reads the bat card's ID and level, so SetBatComparisonUI must have
        /// run first; calculateFillBar indexes the bat entries with level - 1.
        /// </summary>
        public void SetBowlerUI(PlayerCardDeck data, uint lastBowlerID, uint preselectedBowlerID)
        {
            _bowlerSelectView.SetupBowlers(data, lastBowlerID, preselectedBowlerID);
            // OwnedCards is looked up with preselectedBowlerID, and the card ID it returns is
            // converted to an item ID below.
            InventoryCardData bowlerData = Globals.PlayerData.GetDataModel<CardInventoryDataModel>().OwnedCards[preselectedBowlerID];

            _currentComparisonBowlerView.SetupBowler(bowlerData.CardID, bowlerData.CardLevel, true);
            // calculateFillBar indexes bowler tables by item ID, so the inventory card ID is
            // converted here first.
            calculateFillBar(Card.CalculateItemIDFromCardID(CardType.Bowler, bowlerData.CardID), bowlerData.CardLevel, _currentComparisonBatView.CardID, _currentComparisonBatView.CardLevel);
        }

        public void SetBatComparisonUI(PlayerCardDeck data)
        {
            _currentComparisonBatView.SetupCard(data.BatDeckCardID, data.BatDeckCardLevel);

            //Update the bat fill graphs
            Card batCard = MetaData.Instance.CardsData[data.BatDeckCardID];
            // Card levels start at 1, so level 1 reads Entries[0].
            BatStatsEntry batStats = MetaData.Instance.BatStats[batCard.ItemID].Entries[data.BatDeckCardLevel - 1];

            // Stats are out of 100 and map onto the 0–1 fill range, e.g. a Fast value of 80 gives
            // a fill of 0.8.
            _layout.BatterFastFill.fillAmount = batStats.Fast / 100.0f;
            _layout.BatterMediumFill.fillAmount = batStats.Medium / 100.0f;
            _layout.BatterSlowFill.fillAmount = batStats.Slow / 100.0f;
            _layout.BatterSwingFill.fillAmount = batStats.InSwing / 100.0f;
            _layout.BatterSpinFill.fillAmount = batStats.FingerSpin / 100.0f;

            _effectivenessGraphView.UpdateEffectivenessGraph(batStats);
        }

        /// <summary>
        /// Passes the item ID and level of whichever card the picker currently has selected; the
        /// runner's player view is cast to HumanPlayerView to reach SelectNewBowler.
        /// </summary>
        public void SendSelectedBowlerToServer()
        {
            HumanPlayerView humanPlayer = (HumanPlayerView)Model.GameRunner.HumanPlayerView;
            humanPlayer.SelectNewBowler(_bowlerSelectView.SelectedBowlerCardView.CurrentBowlerDataID, _bowlerSelectView.SelectedBowlerCardView.CurrentBowlerDataLevel);
        }

        private void onBowlerSelected(BowlerSelectCardPanelView cardView)
        {
            // The card view holds an item ID, which is turned into a card ID to find the card
            // data, and that card ID is what SetupBowler takes.
            CardData cardData = GameGlobals.MetaData.CardsData[Card.CalculateCardIDFromItemID(CardType.Bowler, cardView.CurrentBowlerDataID)];

            _currentComparisonBowlerView.SetupBowler(cardData.ID, cardView.CurrentBowlerDataLevel, true);
            calculateFillBar(cardView.CurrentBowlerDataID, cardView.CurrentBowlerDataLevel, _currentComparisonBatView.CardID, _currentComparisonBatView.CardLevel);
            _layout.BowlerSelectAnimation.BeginAnimation();

            // The click sound is played in the section scope.
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
        }

        /// <summary>
        /// bowlerID is an item ID, and each bowler fill comes from Entries[bowlerLevel - 1] divided
        /// by 100, so a level 3 bowler with Slow 45 fills its Slow bar to 0.45.
        /// </summary>
        private void calculateFillBar(uint bowlerID, int bowlerLevel, uint batCardID, int batCardLevel)
        {
            BowlerData bowlerData = GameGlobals.MetaData.BowlerData[bowlerID];
            uint batItemID = Card.CalculateItemIDFromCardID(CardType.Bat, batCardID);

            BowlerStatsEntry bowlerStats = MetaData.Instance.BowlerStats[bowlerID].Entries[bowlerLevel - 1];
            BatStatsEntry batStats = MetaData.Instance.BatStats[batItemID].Entries[batCardLevel - 1];

            _layout.BowlerFastFill.fillAmount = bowlerStats.Fast / 100.0f;
            _layout.BowlerMediumFill.fillAmount = bowlerStats.Medium / 100.0f;
            _layout.BowlerSlowFill.fillAmount = bowlerStats.Slow / 100.0f;
            _layout.BowlerSwingFill.fillAmount = bowlerStats.InSwing / 100.0f;
            _layout.BowlerSpinFill.fillAmount = bowlerStats.FingerSpin / 100.0f;
        }

        private void setOverText(StartOfOverData data)
        {
            ClientGameRunner runner = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner;
            // OverNumber counts from zero; with 5 overs, OverNumber 2 shows "OVER 3 of 5",
            // OverNumber 4 shows "FINAL OVER" and OverNumber 5 or more shows "SUPER OVER".
            int trueOvers = (int)data.OverNumber + 1;
            if (trueOvers < runner.GameModel.Settings.Mode.NumberOfOvers)
            {
                _layout.OverText.text = string.Format("OVER {0} of {1}", trueOvers, runner.GameModel.Settings.Mode.NumberOfOvers);
            }
            else if (trueOvers == runner.GameModel.Settings.Mode.NumberOfOvers)
            {
                _layout.OverText.text = "FINAL OVER";
            }
            else
            {
                _layout.OverText.text = "SUPER OVER";
            }
        }
    }
}
