/*
 * Head-to-head intro screen that shows the local player and one opponent side by side, each with a
 * bat card, the bowler they face, and a bar comparing bat against bowler. The constructor creates
 * four card views; PostLoad instantiates them and anchors them to parents from the prefab's layout
 * component. EnteredScreen fills them through setup and then asks the model to set up the bowler
 * card. setup sorts the players by whether they are the screen model's Player, and
 * calculateFillBar turns bat and bowler stats into fill amounts and centre-bar positions.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.GameIntroScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Screens.Game.GameplayScreen;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Screens.View;
using PriveZa.Screens.Presenter;
using TMPro;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameIntroScreen
{
    internal class HeadToheadGameIntroScreenView : SectionScreenView<GameScreenModel, GameSection>, IGameIntroScreenView, IScreenView
    {
        private HeadToHeadIntroScreenLayout _layout;
        private GameCardView _playerBatCardView;
        private GameCardView _opponentBowlerCardView;
        private GameCardView _playerBowlerCardView;
        private GameCardView _opponentBatCardView;

        public HeadToheadGameIntroScreenView(GameSection section) : base(section, "Section Screen View")
        {
            // Each card view gets this screen and a card type; all four pass false as the third
            // argument.
            _playerBatCardView = new GameCardView(this, Logic.Meta.Data.Cards.CardType.Bat, false);
            _opponentBowlerCardView = new GameCardView(this, Logic.Meta.Data.Cards.CardType.Bowler, false);
            _opponentBatCardView = new GameCardView(this, Logic.Meta.Data.Cards.CardType.Bat, false);
            _playerBowlerCardView = new GameCardView(this, Logic.Meta.Data.Cards.CardType.Bowler, false);
        }

        protected override object PrefabKey => StickCricket.Generated._Assets._Menus._Game.IntroScreen.HeadToHeadIntroScreen;

        protected override void PostLoad()
        {
            base.PostLoad();

            // The layout is a component on the prefab root, so PostLoad must run before setup
            // touches any of its fields.
            _layout = Physical.GameObject.GetComponent<HeadToHeadIntroScreenLayout>();

            _playerBatCardView.Instantiate();
            _playerBatCardView.AnchorBaseCardToParent(_layout.PlayerBatCardParent);

            _opponentBowlerCardView.Instantiate();
            _opponentBowlerCardView.AnchorBaseCardToParent(_layout._OpponentBowlerCardParent);

            _opponentBatCardView.Instantiate();
            _opponentBatCardView.AnchorBaseCardToParent(_layout.OpponentBatCardParent);

            _playerBowlerCardView.Instantiate();
            _playerBowlerCardView.AnchorBaseCardToParent(_layout._PlayerBowlerCardParent);
        }

        private void setup()
        {
            var gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            var gameRunner = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner;

            // Each player in AllPlayers lands in one of two branches; if more than one other
            // player is present, the last one's values remain on the opponent side.
            for (int i = 0; i < gameScreenModel.GameScorerModel.AllPlayers.Length; i++)
            {
                // The local player's branch fills the player's bat and the opponent bowler that
                // the player bats against.
                if (gameScreenModel.GameScorerModel.AllPlayers[i] == gameScreenModel.Player)
                {
                    _layout.PlayerNameText.text = gameScreenModel.GameScorerModel.AllPlayers[i].PlayerName;

                    //Player Bat
                    var batCard = Logic.Meta.MetaData.Instance.CardsData[gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardID];
                    _layout.PlayerBatDescriptionText.text = batCard.Description;
                    _playerBatCardView.SetupCard(gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardID,
                                                 gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardLevel);

                    //Opponent Bowler
                    var opponentBowlerCard = Logic.Meta.MetaData.Instance.CardsData[gameRunner.HumanPlayerView.CurrentOpponentBowlerID];
                    var opponentBowlerData = StickCricket.View.Core.GameGlobals.MetaData.BowlerData[opponentBowlerCard.ItemID];
                    // isPlayer true sets the player-side bar from the player's bat against the
                    // opponent bowler.
                    calculateFillBar(true, opponentBowlerData.ID, gameRunner.HumanPlayerView.CurrentOpponentBowlerLevel, opponentBowlerData.GameData.Style, batCard.ItemID, gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardLevel);
                    // The split yields at most two parts: the text before the first space goes on
                    // the first line and the rest on the second, which stays empty for a one-word
                    // name.
                    var opponentBowlerSplitName = opponentBowlerData.Data.Name.Split(new char[] { ' ' }, 2);
                    _layout.OpponentBowlerFirstNameText.text = opponentBowlerSplitName[0];
                    _layout.OpponentBowlerLastNameText.text = opponentBowlerSplitName.Length > 1 ? opponentBowlerSplitName[1] : string.Empty;
                    _opponentBowlerCardView.SetupCard(gameRunner.HumanPlayerView.CurrentOpponentBowlerID,
                                                      gameRunner.HumanPlayerView.CurrentOpponentBowlerLevel);
                }
                else
                {
                    // Any other player's branch fills that opponent's bat and the local player's
                    // selected bowler, which that opponent faces.
                    _layout.OpponentNameText.text = gameScreenModel.GameScorerModel.AllPlayers[i].PlayerName;

                    //Opponent Bat
                    var batCard = Logic.Meta.MetaData.Instance.CardsData[gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardID];
                    _layout.OpponentBatDescriptionText.text = batCard.Description;
                    _opponentBatCardView.SetupCard(gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardID,
                                                   gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardLevel);

                    //Player Bowler
                    var playerBowlerCard = Logic.Meta.MetaData.Instance.CardsData[gameRunner.HumanPlayerView.SelectedBowlerID];
                    var playerBowlerData = StickCricket.View.Core.GameGlobals.MetaData.BowlerData[playerBowlerCard.ItemID];
                    // isPlayer false sets the opponent-side bar from the opponent's bat and the
                    // player's bowler.
                    calculateFillBar(false, playerBowlerData.ID, gameRunner.HumanPlayerView.SelectedBowlerLevel, playerBowlerData.GameData.Style, batCard.ItemID, gameScreenModel.GameScorerModel.AllPlayers[i].CardDeck.BatDeckCardLevel);
                    var playerBowlerSplitName = playerBowlerData.Data.Name.Split(new char[] { ' ' }, 2);
                    _layout.PlayerBowlerFirstNameText.text = playerBowlerSplitName[0];
                    _layout.PlayerBowlerLastNameText.text = playerBowlerSplitName.Length > 1 ? playerBowlerSplitName[1] : string.Empty;
                    _playerBowlerCardView.SetupCard(gameRunner.HumanPlayerView.SelectedBowlerID,
                                                    gameRunner.HumanPlayerView.SelectedBowlerLevel);
                }
            }
        }

        /// <summary>
        /// Compares a bowler's timing at a given level with a bat's rating against that bowler's
        /// style, and draws the resulting share on one side's fill bar and centre bar.
        /// </summary>
        private void calculateFillBar(bool isPlayer, uint bowlerID, int bowlerLevel, Logic.Meta.Data.Bowlers.BowlerStyle style, uint batID, int batLevel)
        {
            // Levels are 1-based: level 1 reads Entries[0], so level 0 would read before the
            // start.
            var bowlerData = Logic.Meta.MetaData.Instance.BowlerStats[bowlerID].Entries[bowlerLevel - 1];
            var batData = Logic.Meta.MetaData.Instance.BatStats[batID].Entries[batLevel - 1];
            // Styles not listed in the switch keep a rating of 0.
            int styleRating = 0;
            switch (style)
            {
                case Logic.Meta.Data.Bowlers.BowlerStyle.Fast:
                    styleRating = batData.Fast;
                    break;
                case Logic.Meta.Data.Bowlers.BowlerStyle.FastInSwing:
                    styleRating = batData.InSwing;
                    break;
                case Logic.Meta.Data.Bowlers.BowlerStyle.FastOutSwing:
                    styleRating = batData.OutSwing;
                    break;
                case Logic.Meta.Data.Bowlers.BowlerStyle.Medium:
                    styleRating = batData.Medium;
                    break;
                case Logic.Meta.Data.Bowlers.BowlerStyle.Slow:
                    styleRating = batData.Slow;
                    break;
                case Logic.Meta.Data.Bowlers.BowlerStyle.Wrist:
                    styleRating = batData.WristSpin;
                    break;
                case Logic.Meta.Data.Bowlers.BowlerStyle.Finger:
                    styleRating = batData.FingerSpin;
                    break;
            }
            // total is a float, so both divisions below are float divisions rather than integer
            // ones; if the timing and the rating are both 0, they give NaN.
            float total = bowlerData.Timing + styleRating;
            if (isPlayer)
            {
                // The player side shows the bat's share. Example: a rating of 70 and a timing of
                // 30 give a total of 100 and a fill of 0.7; with XMinMax (-100, 100) the span is
                // 200, percent is 140, and the bar sits at x = -100 + 140 = 40.
                _layout.PlayerSideFillBar.fillAmount = styleRating / total;
                // The sum of absolute values equals the bar's span only when x is at or below zero
                // and y is at or above it.
                var percent = styleRating / total * (Mathf.Abs(_layout.PlayerCentreBarXMinMax.x) + Mathf.Abs(_layout.PlayerCentreBarXMinMax.y));
                _layout.PlayerCentreBar.anchoredPosition = new Vector2(_layout.PlayerCentreBarXMinMax.x + percent, _layout.PlayerCentreBar.anchoredPosition.y);
            }
            else
            {
                // The opponent side shows the bowler timing's share of the same total.
                _layout.OpponentSideFillBar.fillAmount = bowlerData.Timing / total;
                var percent = bowlerData.Timing / total * (Mathf.Abs(_layout.OpponentCentreBarXMinMax.x) + Mathf.Abs(_layout.OpponentCentreBarXMinMax.y));
                _layout.OpponentCentreBar.anchoredPosition = new Vector2(_layout.OpponentCentreBarXMinMax.x + percent, _layout.OpponentCentreBar.anchoredPosition.y);
            }
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            setup();
            // setup runs first, then the model's bowler card step.
            Model.SetupBowlerCard();
        }
    }
}
