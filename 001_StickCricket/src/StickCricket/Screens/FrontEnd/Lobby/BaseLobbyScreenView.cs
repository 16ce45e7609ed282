/*
 * Drives the lobby screen. On entering, it keeps the device awake and connects to the server if
 * not already connected. It then gets a ClientGameCreator and passes it to GameCreatorReady
 * subscribers, or shows an error popup that leads back to the main menu. Outside code then calls
 * the ILobbyScreenView methods to fill or empty player slots, update the status line and run the
 * pot animation. CreatePhysicals builds the master card and coin objects, LoadAllContent loads
 * uniform data and the identity and flag finders, and PostLoad builds one LobbyPlayerItemPresenter
 * per slot from the layout. Exiting deletes the pending connect future and the game creator,
 * disconnects, and clears every slot.
 */
using System;
using System.Collections;
using System.Linq;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.DevOptions;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.LevelSelect;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Screens.PopUps.OKPopUp;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Utility.Analytics;
using StickCricket.View.Core;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Players;
using StickCricket.View.Screens.FrontEnd;
using StickCricket.View.Screens.FrontEnd.Lobby;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Screens.View;
using StickCricket.View.Sections;
using StickCricket.View.Utility;
using TMPro;
using Tech.Flow;
using Tech.General;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.Screens.FrontEnd.Lobby
{
    public class BaseLobbyScreenView : SectionScreenView<LobbyScreenModel, FrontEndSection>, ILobbyScreenView
    {
        // events
        public event Action<ClientGameCreator> GameCreatorReady;
        public event Action QuitPressed;

        // networking
        private ClientGameCreator _gameCreator;

        // assets
        private LobbyScreenLayout _layout;
        private TextMeshProUGUI _statusLabelText;
        private TextMeshProUGUI _statusText;
        /// <summary>
        /// One presenter per slot. The constructor's playerNumber sets the array length, which
        /// fixes how many slots the screen has, and PostLoad expects the layout to supply at least
        /// that many player objects.
        /// </summary>
        private LobbyPlayerItemPresenter[] _playerItems;
        private UniformDataCollectionObject _allUniformData;
        private PlayerIdentityFinder _playerIdentityFinder;
        private CountryFlagFinder _countryFlagFinder;

        // special assets (cloned and put in all the player items)
        private LobbyScreenSoftItemView _masterSoftAnimation;
        private GameCardView _masterGameCardView;
        private GameCardBackView _masterGameCardBackView;

        // misc
        private Future<ConnectToServerResponse> _futureConnectToServerResponse;

        // char scene
        private readonly CharacterScene CharacterScene;

        /// <summary>
        /// playerNumber sets the slot count, and HeadToHeadLobbyScreenView passes 2. The cast needs
        /// section.View to be a FrontEndSectionView and throws InvalidCastException otherwise. The
        /// character scene comes from the section view and is not created here.
        /// </summary>
        public BaseLobbyScreenView(FrontEndSection section, int playerNumber) : base(section, "LobbyScreenView")
        {
            _playerItems = new LobbyPlayerItemPresenter[playerNumber];
            CharacterScene = ((FrontEndSectionView)section.View).CharacterScene;
            _playerIdentityFinder = new PlayerIdentityFinder(this);
            _countryFlagFinder = new CountryFlagFinder(this);
        }

        protected override object PrefabKey
        {
            get { return _Assets._Menus.Lobby.BattingRoyaleLobbyScreen; }
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();

            // The masters are built here so that PostLoad can pass them to each
            // LobbyPlayerItemView when it creates the slots.
            _masterGameCardView = new GameCardView(this, Logic.Meta.Data.Cards.CardType.Bowler, false);
            _masterGameCardBackView = new GameCardBackView(this);
            _masterSoftAnimation = new LobbyScreenSoftItemView(this);
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();

            // SetPlayer and RemovePlayer need the uniform data to dress characters. The finders
            // must finish loading before any slot asks them for identities or flags.
            Future<UniformDataCollectionObject> futureUniformCollectionData =
                GameGlobals.AssetManager.LoadAsync<UniformDataCollectionObject>(_Assets.PlayerCharacter.UniformDataCollection, this);
            yield return futureUniformCollectionData;
            _allUniformData = futureUniformCollectionData.Value;

            yield return _playerIdentityFinder.LoadAsync();
            yield return _countryFlagFinder.LoadAsync();
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);

            // Stops the device from dimming while the player waits for opponents; ExitedScreen
            // restores the system setting.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            connectToServerAndFindGame();
            CharacterScene.TurnOnDisplay(CharacterDisplay.Lobby);

            // The title and background sprites are looked up by the chosen stadium's ID in the
            // level select model, so that model must hold an entry for the ID.
            LevelSelectScreenModel levelSelectScreenModel = Globals.PlayerData.GetDataModel<LevelSelectScreenModel>();
            CharacterScene.LobbyCharacterDisplay.SetTitleGraphic(levelSelectScreenModel.LevelTitleSprites[Model.GameSettings.StadiumData.ID]);
            CharacterScene.LobbyCharacterDisplay.SetBackgroundGraphic(levelSelectScreenModel.LevelBackgroundSprites[Model.GameSettings.StadiumData.ID]);

            AnalyticsUtility.LogLobbyEntered(Model.GameSettings.StadiumData.Name);

            _layout.TotalStarsText.text = Model.GameSettings.StadiumData.TrophiesWin.ToString();
            // The pot starts at zero and only StartPotAnimation counts it up.
            _layout.PotText.text = "0";
        }

        private void connectToServerAndFindGame()
        {
            // Both branches reach findGame on success. A failed connect response shows the error
            // popup instead, and no game creator is made.
            if (!GameGlobals.ServerManager.IsConnectedToServer)
            {
                Log.Info("Connect to server.");
                ServerType serverType = FrontEndDevOptionsLogic.ServerType;
                _futureConnectToServerResponse = GameGlobals.ServerManager.AttemptToConnectToServer(serverType, Model.GameSettings);
                _futureConnectToServerResponse.Arrived += response =>
                {
                    Log.Info("Received Connect to Server response: " + response.IsConnectedToServer);
                    if (!response.IsConnectedToServer)
                    {
                        NotifyPlayerOfServerError(response.Error);
                    }
                    else
                    {
                        findGame();
                    }
                };
            }
            else
            {
                Log.Info("Already connected to server.");
                findGame();
            }
        }

        private void findGame()
        {
            // AddDependant returns the creator it is given. The creator is stored, and its
            // deletion is watched so that the lobby-fill analytics get logged.
            _gameCreator = AddDependant(GameGlobals.ServerManager.GetGameCreator(Model.GameSettings));
            _gameCreator.Deleted += gameCreatorDeleted;

            // The event is raised only when it has a subscriber. With none, the creator is still
            // kept and is deleted on exit.
            if (GameCreatorReady == null) return;

            GameCreatorReady(_gameCreator);
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();

            CharacterScene.TurnOffDisplay(CharacterDisplay.Lobby);

            // Teardown runs in this order: the pending connect future, then the game creator, then
            // the server connection, then every slot's player. The creator's Deleted handler reads
            // _gameCreator, which is nulled only after Delete is called.
            if (_futureConnectToServerResponse != null)
            {
                _futureConnectToServerResponse.Delete();
                _futureConnectToServerResponse = null;
            }

            if (_gameCreator != null)
            {
                _gameCreator.Delete();
                _gameCreator = null;
            }

            if (GameGlobals.ServerManager.IsConnectedToServer)
            {
                GameGlobals.ServerManager.Server.Disconnect();
            }

            for (int i = 0; i < _playerItems.Length; i++)
            {
                _playerItems[i].RemovePlayer();
            }

            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<LobbyScreenLayout>();
            _statusLabelText = _layout.StatusLabelText;
            _statusText = _layout.StatusText;

            // Slot i is bound to the layout's i-th player object and to the character scene's
            // spawn point for index i. Only slot 0 gets isPlayer set to true, so only it gets the
            // face-up card master.
            for (int i = 0; i < _playerItems.Length; i++)
            {
                if (i == 0)
                {
                    _playerItems[i] = getNewPlayerItemPresenter(_layout._playerGameObjects[i], CharacterScene.LobbyCharacterDisplay.GetSpawnPointForPlayerIndex(i), true);
                }
                else
                {
                    _playerItems[i] = getNewPlayerItemPresenter(_layout._playerGameObjects[i], CharacterScene.LobbyCharacterDisplay.GetSpawnPointForPlayerIndex(i));
                }
            }

            // The quit button is optional in the layout. Without one, this screen never raises
            // QuitPressed.
            if (_layout.QuitButton != null)
            {
                _layout.QuitButton.onClick.AddListener(onQuitPressed);
            }
        }

        #region BaseLobbyScreenView Members

        public void SetSearchingForGameText()
        {
            // Hides the number so that only the label shows while no game timer is running.
            _statusLabelText.text = "FINDING OPPONENT";
            _statusText.gameObject.SetActive(false);
        }

        public void SetGameTimerText(float timeUntilGameStartsInSeconds)
        {
            _statusLabelText.text = "GAME STARTING IN ";
            // F0 rounds to a whole number, so 4.6 seconds shows as 5.
            _statusText.text = timeUntilGameStartsInSeconds.ToString("F0");

            _statusText.gameObject.SetActive(true);
        }

        /// <summary>
        /// Setting the same player again does nothing. A different occupant is first removed from
        /// this slot only, and the new player takes its place.
        /// </summary>
        public void SetPlayer(PlayerData player, int playerIndex)
        {
            if (_playerItems[playerIndex].HasPlayer)
            {
                if (_playerItems[playerIndex].PlayerData == player)
                {
                    return;
                }

                _playerItems[playerIndex].RemovePlayer();
            }

            // The identity, and with it the slot colour, depends on the slot index, not on the
            // player.
            var playerIdentity = _playerIdentityFinder.GetPlayerIdentityForID(playerIndex);
            _playerItems[playerIndex].SetPlayer(player, _countryFlagFinder, _allUniformData, playerIdentity);

            // Tints the slot's plinth, and the MeshRenderer on its first child, with the identity
            // colour. The plinth must have such a child with a MeshRenderer.
            var tempPlinth = CharacterScene.LobbyCharacterDisplay.GetPlinthForPlayerIndex(playerIndex);
            var tempPlinthGlow =
                tempPlinth.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
            tempPlinth.material.SetColor("_Color", playerIdentity.uiDisplayColour);
            tempPlinthGlow.material.SetColor("_TintColor", playerIdentity.uiDisplayColour);
        }

        public void RemovePlayer(PlayerData player, int playerIndex)
        {
            // Removal keeps occupied slots packed from the front. Only the named player in that
            // slot is removed, then each later occupant moves down one slot until the first empty
            // slot. Example with slots [A, B, C, empty]: removing A at 0 moves B to 0 and C to 1,
            // clears slot 2, and stops at slot 3.
            if (_playerItems[playerIndex].HasPlayer)
            {
                if (_playerItems[playerIndex].PlayerData == player)
                {
                    _playerItems[playerIndex].RemovePlayer();
                    //shift up the other players if any
                    for (int i = playerIndex + 1; i < _playerItems.Length; i++)
                    {
                        if (_playerItems[i].HasPlayer)
                        {
                            var identityData = _playerIdentityFinder.GetPlayerIdentityForID(i);
                            _playerItems[i - 1].SetPlayer(_playerItems[i].PlayerData, _countryFlagFinder, _allUniformData, identityData);
                            _playerItems[i].RemovePlayer();
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // A different player in the slot throws; an empty slot only logs a warning and
                    // changes nothing.
                    throw new InvalidOperationException("Unexpected player in slot.");
                }
            }
            else
            {
                Log.Warning("Attempting to remove a player that is not there.");
            }
        }

        public void NotifyPlayerOfServerError(ServerError error)
        {
            OkPopUpPresenter okPopUpPresenter =
                (OkPopUpPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.OK);

            string title, detail;
            // The title and text come from the kind of error. Unlisted errors get a generic
            // message with the error name appended.
            getServerErrorPopUpText(error, out title, out detail);

            AnalyticsUtility.LogLobbyDisconnected(Model.GameSettings.StadiumData.Name, error.ToString());

            okPopUpPresenter.SetUI(title, detail, "OK");
            Future<PopUpScreenPresenter> futurePopUp = Globals.PopUps.Show(okPopUpPresenter);
            // The Dismissed handler is attached only once the Show future is deleted, and it reads
            // the future's Value at that point. Dismissing the OK popup sends the section back to
            // the main menu.
            futurePopUp.Deleted += t => { futurePopUp.Value.Dismissed += () => { Section.TransitionToScreen(FrontEndScreenType.MainMenu); }; };
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one slot. It makes a LobbyPlayerItemView from the layout object with either the
        /// face card master (isPlayer) or the card back master. Setup places it at the spawn point
        /// and resets it to its searching state, and the view is then wrapped in a presenter.
        /// </summary>
        private LobbyPlayerItemPresenter getNewPlayerItemPresenter(GameObject prefab, Transform spawnPoint, bool isPlayer = false)
        {
            if (isPlayer)
            {
                LobbyPlayerItemView newLobbyPlayerItemView = new LobbyPlayerItemView(this, prefab, _masterGameCardView);
                newLobbyPlayerItemView.Setup(spawnPoint);
                var returnItem = new LobbyPlayerItemPresenter(newLobbyPlayerItemView);
                return returnItem;
            }
            else
            {
                LobbyPlayerItemView newLobbyPlayerItemView = new LobbyPlayerItemView(this, prefab, _masterGameCardBackView);
                newLobbyPlayerItemView.Setup(spawnPoint);
                var returnItem = new LobbyPlayerItemPresenter(newLobbyPlayerItemView);
                return returnItem;
            }
        }

        /// <summary>
        /// Maps each known ServerError to popup text; every path assigns both out values.
        /// </summary>
        private void getServerErrorPopUpText(ServerError error, out string title, out string message)
        {
            switch (error)
            {
                case ServerError.IncompatibleVersion:
                    title = "Update Required";
                    message = "You need to update the game to play online.";
                    break;
                case ServerError.FailedToConnect:
                    title = "Server Unavailable";
                    message = "The server is unavailable. Please try again later.";
                    break;
                case ServerError.Disconnected:
                    title = "Disconnected";
                    message = "You lost connection with the server. Please check your connection and try again.";
                    break;
                case ServerError.NoInternet:
                    title = "No Internet";
                    message = "Please check your internet connection and try again.";
                    break;
                default:
                    title = "Server Error";
                    message = "Something went wrong on the server.\n." + error;
                    break;
            }
        }

        #endregion

        #region Lobby pot animation

        public void StartPotAnimation()
        {
            // Each call starts a new coroutine run and clones a fresh set of 80 coins.
            NewCoroutine(doPotAnimation);
        }

        private IEnumerator doPotAnimation()
        {
            // Every slot counts its own pot down from 200 to 0 over 2 seconds while the centre pot
            // counts up.
            foreach (var playerItem in _playerItems)
            {
                playerItem.StartPotAnimation(200, 2);
            }

            int counter = 1;
            LobbyScreenSoftItemView[] softObject = getSoftObjects(80);
            Timer timer = NewTimerInSeconds(2.05f);
            while (timer.ElapsedTimeInSeconds < 2.05f)
            {
                // The centre pot rises from 0 to EntryFee times NumberOfPlayers over 2 seconds.
                // With a fee of 100 and 2 players, it shows 100 at 1 s and 200 from 2 s. The timer
                // runs 2.05 s and Lerp clamps its fraction at 1, so the last frames show the full
                // total.
                _layout.PotText.text = Mathf.Lerp(0f, Model.GameSettings.StadiumData.EntryFee * Model.GameSettings.Mode.NumberOfPlayers, timer.ElapsedTimeInSeconds / 2f).ToString("F0");
                // Thresholds fall at 0.05, 0.15, 0.25 s and so on, because counter advances by two
                // per tick. Each tick activates one odd-index coin, which flies from the player
                // start, and one even-index coin, which flies from the opponent start, and plays a
                // tick. At most one pair is released per frame.
                if (timer.ElapsedTimeInSeconds > 0.05f * counter)
                {
                    counter++;
                    softObject[counter - 1].SetActive(true);
                    counter++;
                    softObject[counter - 1].SetActive(true);
                    GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.tick, SectionScope);
                }
                yield return null;
            }
        }

        private LobbyScreenSoftItemView[] getSoftObjects(int softAmount)
        {
            LobbyScreenSoftItemView[] spawnedSoftObjects = new LobbyScreenSoftItemView[softAmount];
            for (int i = 0; i < softAmount; i++)
            {
                // Each coin is a clone of the master soft item, parented under CoinParent. Its
                // UIAnimation start point is chosen by index parity, and all coins end at
                // EndPoint.
                spawnedSoftObjects[i] = _masterSoftAnimation.CloneInstantiate<LobbyScreenSoftItemView>();
                spawnedSoftObjects[i].SetParent(_layout.CoinParent);
                UIAnimation x = spawnedSoftObjects[i].GameObject.GetComponent<UIAnimation>();
                if (i % 2 == 1)
                {
                    x.FromPosition = _layout.PlayerStartPoint;
                    x.ToPosistion = _layout.EndPoint;
                }
                else
                {
                    x.FromPosition = _layout.OpponentStartPoint;
                    x.ToPosistion = _layout.EndPoint;
                }
            }
            return spawnedSoftObjects;
        }

        #endregion

        #region Events

        private void gameCreatorDeleted(Transient t)
        {
            // Counts the AI and human players in the deleted creator for the lobby-filled
            // analytics event. This reads the _gameCreator field, which ExitedScreen clears only
            // after calling Delete.
            int aiCount = _gameCreator.Players.Count(player => player.PlayerType == PlayerType.AI);
            int humanCount = _gameCreator.Players.Count(player => player.PlayerType == PlayerType.Human);
            AnalyticsUtility.LogLobbyFilled(aiCount, humanCount, Model.GameSettings.StadiumData.Name);
        }

        private void onQuitPressed()
        {
            // Raised only when something is subscribed.
            if (QuitPressed == null) return;

            QuitPressed();
        }

        #endregion
    }
}
