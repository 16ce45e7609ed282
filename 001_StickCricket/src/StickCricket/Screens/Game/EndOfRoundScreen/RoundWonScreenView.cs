/*
 * Shows the end-of-round screen: the current bowler's card and colours, the prize and trophy
 * values, a name frame for each player, and up to six 3D characters on coloured plinths.
 * LoadAllContent fetches uniform data and player identities. CreatePhysicals builds the shared
 * frame view, and PostLoad wraps it in one frame presenter per player and binds six character
 * slots to layout panels and spawn points. Callers then fill the screen through SetUI and
 * SetupLeaderboardUI, which send each standing to both its name frame and its character slot.
 * Entering and leaving the screen turns the character display on and off, and leaving also empties
 * every slot.
 */
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Screens.Game.GameLeaderboardScreen.EndOfRoundPlayerFrame;
using StickCricket.View.Screens.Game.RoundEndScreens;
using StickCricket.View.Sections;
using PriveZa.Screens.Presenter;
using System.Collections;
using TMPro;
using UnityEngine;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Scoring;
using UnityEngine.UI;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.View.Players;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Core;

namespace StickCricket.Screens.Game.EndOfRoundScreen
{
    internal class RoundWonScreenView : View.Screens.View.SectionScreenView<GameScreenModel, GameSection>, Logic.Screens.Game.RoundWonScreen.IRoundWonScreenView
    {
        private EndOfRoundPlayerFrameView _masterPlayerFrameView;
        private Roundwonscreenlayout _layout;
        private TextMeshProUGUI _timerText;
        private GameObject _namesParentObject;
        private TextMeshProUGUI _bowlerName;
        private EndRoundPlayerItemPresenter[] _playerItems;
        private UniformDataCollectionObject _allUniformData;
        private PlayerIdentityFinder _playerIdentityFinder;
        private readonly CharacterScene CharacterScene;

        public EndOfRoundPlayerFramePresenter[] PlayerFrames { get; private set; }

        protected override object PrefabKey => _Assets._Menus.Game.RoundWonScreen;

        public RoundWonScreenView(GameSection section) : base(section, "Section Screen View")
        {
            // The cast yields null when the section view is not a GameSectionView, and the next
            // line then throws, so this screen only works inside a game section.
            var gameSectionView = section.View as GameSectionView;
            CharacterScene = gameSectionView.CharacterScene;

            // Fixed at six slots to match the six panels and spawn points bound in PostLoad,
            // whatever the player count used for PlayerFrames.
            _playerItems = new EndRoundPlayerItemPresenter[6];
            _playerIdentityFinder = new PlayerIdentityFinder(this);
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();

            var futureUniformCollectionData = GameGlobals.AssetManager.LoadAsync<UniformDataCollectionObject>(_Assets.PlayerCharacter.UniformDataCollection, this);
            yield return futureUniformCollectionData;
            // Kept for SetPlayer, which passes it to each slot so the character can be dressed.
            _allUniformData = futureUniformCollectionData.Value;

            yield return _playerIdentityFinder.LoadAsync();
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            var numberOfPlayers = Globals.PlayerData.GetDataModel<GameScreenModel>().NumberOfPlayers;
            // One name frame per player in the game, each built from the same master frame view
            // made in CreatePhysicals plus its own index.
            PlayerFrames = new EndOfRoundPlayerFramePresenter[numberOfPlayers];
            for (var i = 0; i < numberOfPlayers; i++)
            {
                PlayerFrames[i] = new EndOfRoundPlayerFramePresenter(_masterPlayerFrameView, i);
            }

            _layout = new Roundwonscreenlayout(Physical.GameObject);
            _timerText = _layout._timertextTextmeshprougui;
            _namesParentObject = _layout._namespanelGameobject;
            _bowlerName = _layout._bowlernameTextmeshprougui;

            // Slot n pairs layout panel n+1 with spawn point n, so the index SetPlayer receives
            // picks the panel, the character position and, through GetPlinthForPlayerIndex, the
            // plinth together.
            _playerItems[0] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel1, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(0));
            _playerItems[1] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel2, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(1));
            _playerItems[2] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel3, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(2));
            _playerItems[3] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel4, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(3));
            _playerItems[4] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel5, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(4));
            _playerItems[5] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel6, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(5));

            var gameModel = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel;
            // Prize and trophy figures are read from the running game's stadium settings.
            _layout._prizepooltextTextmeshprougui.text = gameModel.Settings.StadiumData.Prize.ToString();
            _layout._prizepoolstarstextTextmeshprougui.text = gameModel.Settings.StadiumData.TrophiesWin.ToString();
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();

            _masterPlayerFrameView = new EndOfRoundPlayerFrameView(this);
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();

            CharacterScene.TurnOnDisplay(CharacterDisplay.EndRound);
            CharacterScene.CommonContainer.SetActive(true);
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();

            CharacterScene.TurnOffDisplay(CharacterDisplay.EndRound);
            CharacterScene.CommonContainer.SetActive(false);

            // Clearing every slot on exit means the next visit starts empty, so SetPlayer's
            // same-player shortcut cannot keep a character left over from an earlier round.
            for (int i = 0; i < _playerItems.Length; i++)
            {
                _playerItems[i].RemovePlayer();
            }
        }

        public void UpdateTimerText(float timer)
        {
            // F0 rounds to a whole number, so 4.6 shows as 5.
            _timerText.text = timer.ToString("F0");
        }

        /// <summary>
        /// PlayerFrames is only created in PostLoad; each frame is instantiated first and then
        /// placed under the names panel.
        /// </summary>
        public void InstantiateViews()
        {
            foreach (var frame in PlayerFrames)
            {
                frame.InstantiateViews();
                frame.SetParent(_namesParentObject);
            }
        }

        public void SetUI(Bowler data)
        {
            // data.ID indexes the bowler meta data; the bowler's card is found by turning its item
            // ID into a bowler card ID, and that card's collected visual supplies the portrait
            // sprite.
            var bowlerData = GameGlobals.MetaData.BowlerData[data.ID];

            _bowlerName.text = bowlerData.Data.Name;
            _bowlerName.color = bowlerData.GameData.BowlerTextColour.ToUnityColour();
            _layout._bowlerstyleTextmeshprougui.text = data.Description;

            var card = GameGlobals.MetaData.CardsData[Logic.Meta.Data.Cards.Card.CalculateCardIDFromItemID(CardType.Bowler, bowlerData.ID)];
            var sprite = GameGlobals.CardSpriteManager.CollectedCardVisuals[card.GameData.CardVisualCollected];
            _layout._bowlergraphicImage.sprite = sprite;

            _layout.NeonGlowTopImage.color = bowlerData.GameData.BowlerGlowColour.ToUnityColour();
            _layout.NeonGlowBottomImage.color = bowlerData.GameData.BowlerGlowColour.ToUnityColour();
        }

        public void SetupLeaderboardUI(int index, PlayerStandingsData data)
        {
            // index is the standing's slot on screen and is used for both the name frame and the
            // character slot. The player's position in AllPlayers is looked up only to pick the
            // identity colour, and it stays 0 if no player ID matches.
            var gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            var playerIndex = 0;
            for (var i = 0; i < gameScreenModel.GameScorerModel.AllPlayers.Length; i++)
            {
                if (gameScreenModel.GameScorerModel.AllPlayers[i].PlayerID == data.Player.PlayerID)
                {
                    playerIndex = i;
                    break;
                }
            }
            var playerColor = Globals.PlayerData.GetDataModel<GameScreenModel>().AllPlayerIdentitiesData.AllPlayerIdentities[playerIndex].uiDisplayColour;
            PlayerFrames[index].Setup(data, playerColor);
            SetPlayer(data, index, playerColor);
        }

        public void SetPlayer(PlayerStandingsData player, int playerIndex, Color playerColour)
        {
            // Returns early when the slot already holds this player, so repeated standings updates
            // neither rebuild the character nor repaint the plinth.
            if (_playerItems[playerIndex].HasPlayer && (_playerItems[playerIndex].PlayerData == player.Player))
            {
                return;
            }

            var plinth = CharacterScene.EndRoundCharacterDisplay.GetPlinthForPlayerIndex(playerIndex);
            // The torch is taken to be the plinth's first child, and its mesh is tinted together
            // with the plinth.
            var torchRenderer = plinth.transform.GetChild(0).GetComponent<MeshRenderer>();

            // An eliminated player leaves the slot empty, and both plinth and torch turn black.
            // Otherwise the character is dressed from the uniform data, and both take the player's
            // colour, so a red identity colour gives a red plinth and torch.
            if (player.IsEliminated)
            {
                _playerItems[playerIndex].RemovePlayer();

                plinth.material.SetColor("_Color", Color.black);
                torchRenderer.material.SetColor("_TintColor", Color.black);
            }
            else
            {
                _playerItems[playerIndex].SetPlayer(player.Player, _allUniformData, playerColour);

                plinth.material.SetColor("_Color", playerColour);
                torchRenderer.material.SetColor("_TintColor", playerColour);
            }
        }

        /// <summary>
        /// Builds one character slot: a view made from the panel prefab and placed at the spawn
        /// point, wrapped in the presenter that PostLoad stores in _playerItems.
        /// </summary>
        private EndRoundPlayerItemPresenter getNewPlayerItemPresenter(GameObject prefab, Transform spawnPoint)
        {
            var view = new EndRoundPlayerItemView(this, prefab);
            view.Setup(spawnPoint);
            var playerItemPresenter = new EndRoundPlayerItemPresenter(view);
            return playerItemPresenter;
        }
    }
}
