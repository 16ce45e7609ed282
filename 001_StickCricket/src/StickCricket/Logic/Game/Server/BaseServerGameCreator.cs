/*
 * Assembles a server-side match lobby: players and bots are added until the mode's player count is
 * reached, then a game runner is built for them. CreateGame starts the subclass's bot filling and
 * its WaitForPlayers coroutine, and returns a future that resolves when that coroutine is deleted.
 * ServerPlayers is the shared state. AddPlayer, RemovePlayer and the disconnect handler edit it
 * and tell the humans already in it, and the same list object is later handed to the GameMessenger
 * behind the runner. A full lobby yields a runner and a GameData broadcast; a short one
 * disconnects its humans and yields an error result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.General;
using Tech.Networking;
using StickCricket.Logic.Game.GameRunner;
using Tech.Networking.PacketManager;
using Tech.Unity;
using StickCricket.Logic.Networking;
using Random = Tech.General.Random;

namespace StickCricket.Logic.Game.Server
{
    public abstract class BaseServerGameCreator : Transient, IGameCreator
    {
        public readonly GameSettings GameSettings;

        /// <summary>
        /// Bots that must be in the lobby before human seats count as free. It is fixed at
        /// construction and capped at one below the mode's player count.
        /// </summary>
        protected readonly int NumberOfMandatoryBots;

        /// <summary>
        /// Lobby roster in join order. createGameRunner hands this same list object to
        /// GameMessenger, so later edits are seen there too.
        /// </summary>
        public readonly List<ServerPlayerData> ServerPlayers = new List<ServerPlayerData>();

        /// <summary>
        /// Starting point for bot selection. getNextBotID derives it from the ID passed in, and it
        /// is later sent to clients inside GameData.
        /// </summary>
        protected readonly int BotID;

        private readonly ServerPacketManager PacketManager;
        /// <summary>
        /// A new GUID for each creator. It is the game ID used for the runner settings and the
        /// GameData packet.
        /// </summary>
        private readonly string _GameID = Guid.NewGuid().ToString();
        
        /// <summary>
        /// True from CreateGame until its future has been given a value. While it is set, client
        /// disconnects remove players from the lobby.
        /// </summary>
        private bool _isFindingPlayers;
        public event Action<PlayerData> PlayerJoinedLobby;
        public event Action<PlayerData> PlayerLeftLobby;

        public BaseServerGameCreator(GameSettings gameSettings, ServerPacketManager packetManager, int botID)
            : base("Transient")
        {
            GameSettings = gameSettings;
            PacketManager = packetManager;

            // The incoming ID is advanced rather than used as is. For example, 5 becomes 6, or 1
            // if 6 is not a ServerBots key, and -1 first draws a random start.
            BotID = getNextBotID(botID);

            // The matching unsubscribe runs when this transient is deleted, so the packet manager
            // stops calling into a finished lobby.
            PacketManager.ClientDisconnected += onClientDisconnected;

            Deleted += t =>
            {
                PacketManager.ClientDisconnected -= onClientDisconnected;
            };

            int botCount = 0;
            // The bot count is clamped so bots fill at most NumberOfPlayers - 1 seats. A 4-player
            // mode allows at most 3, and a warning is logged when the count is over that.
            if (botCount > GameSettings.Mode.NumberOfPlayers - 1)
            {
                Log.Warning("Number of Bots (" + botCount + ") for Stadium " + GameSettings.StadiumData.Name +
                            " exceeds limit for this mode (" + (GameSettings.Mode.NumberOfPlayers - 1) + ")");
                NumberOfMandatoryBots = GameSettings.Mode.NumberOfPlayers - 1;
            }
            else
            {
                NumberOfMandatoryBots = botCount;
            }
        }
        
        public string GameID { get { return _GameID; } }
        /// <summary>
        /// Builds a fresh list on every read, so each counter below projects the whole roster
        /// again.
        /// </summary>
        public List<PlayerData> Players { get { return ServerPlayers.Select(sp => sp.PlayerData).ToList(); } }

        /// <summary>
        /// A human may join only if the free seats exceed the bots still owed. With 4 seats, 2
        /// taken and 1 mandatory bot not yet added, 2 &gt; 1 is true; with 3 taken, 1 &gt; 1 is
        /// false.
        /// </summary>
        public bool HasHumanPlayerSlotsAvailable { get { return AreSlotsAvailable && (getNumberOfAvailableSlots > numberOfMandatoryBotsToBeAdded); } }

        protected bool AreSlotsAvailable { get { return getNumberOfAvailableSlots > 0; } }

        protected abstract void AddMinimumNumberOfBotsAsync();
        /// <summary>
        /// Runs as a coroutine in CreateGame. The lobby is judged in that coroutine's Deleted
        /// handler.
        /// </summary>
        protected abstract IEnumerator WaitForPlayers();
        protected abstract GameRunner.GameRunner CreateGameRunner(GameSettings gameSettings, GameMessenger gameMessenger, GameRunnerSettings gameRunnerSettings);

        private int numberOfHumanPlayersInGame
        {
            get { return Players.Count(player => player.PlayerType == PlayerType.Human); }
        }

        private int numberOfBotsInGame
        {
            get { return Players.Count(player => player.PlayerType == PlayerType.AI); }
        }

        /// <summary>
        /// Free seats are the mode's player count minus everyone in ServerPlayers, bots included.
        /// </summary>
        private int getNumberOfAvailableSlots { get { return GameSettings.Mode.NumberOfPlayers - ServerPlayers.Count; } }

        private bool needsMandatoryBot { get { return numberOfBotsInGame < NumberOfMandatoryBots; } }

        /// <summary>
        /// Clamped at zero, so surplus bots never count as credit toward human seats.
        /// </summary>
        private int numberOfMandatoryBotsToBeAdded { get { return Math.Max(NumberOfMandatoryBots - numberOfBotsInGame, 0); } }
        
        public Future<GameCreationResult> CreateGame()
        {
            var futureGameRunner = new Future<GameCreationResult>("Future");

            // Bot filling is started before the finding flag is set and the wait coroutine begins.
            AddMinimumNumberOfBotsAsync();

            _isFindingPlayers = true;
            NewCoroutine(WaitForPlayers).Deleted += t =>
            {
                GameCreationResult result;
                // Only an exactly full lobby builds a game. Any other count gives a Disconnected
                // result with a null runner.
                if (ServerPlayers.Count != GameSettings.Mode.NumberOfPlayers)
                {
                    // Only humans are disconnected here; bots stay in ServerPlayers.
                    foreach (var player in ServerPlayers)
                    {
                        if (player.PlayerData.PlayerType == PlayerType.Human)
                        {
                            // Disconnect the player since we are not able to add him with the correct settings
                            PacketManager.DisconnectPeer(player.IPEndPoint);
                        }
                    }

                    result = new GameCreationResult(ServerError.Disconnected, null);
                }
                else
                {
                    result = new GameCreationResult(ServerError.None, createGameRunner());
                }

                futureGameRunner.SetValue(result);
                // Disconnects keep editing the roster up to this point, after the result has been
                // published.
                _isFindingPlayers = false;
            };

            return futureGameRunner;
        }

        public void AddPlayer(ServerPlayerData newPlayerData)
        {
            Log.Info("AddPlayer: " + newPlayerData, newPlayerData.PlayerData.PlayerType == PlayerType.AI);

            // Humans are turned away once only the seats owed to mandatory bots remain. Bots skip
            // this check, which is how those reserved seats get filled.
            if (newPlayerData.PlayerData.PlayerType == PlayerType.Human && !HasHumanPlayerSlotsAvailable)
            {
                throw new InvalidOperationException("Attempting to add too many players to game.");
            }

            // The new player is added before the broadcast but skipped in the loop, so only
            // players already present hear of the join. sendPacketToCurrentPlayers then drops
            // bots.
            ServerPlayers.Add(newPlayerData);
            
            var playerJoined = new PlayerJoinedLobby(newPlayerData.PlayerData);
            foreach (var serverPlayer in ServerPlayers)
            {
                if (serverPlayer != newPlayerData)
                {
                    sendPacketToCurrentPlayers(playerJoined, serverPlayer);
                }
            }

            // Local listeners are told after the network packets have gone out.
            PlayerJoinedLobby?.Invoke(newPlayerData.PlayerData);
        }
        
        public void RemovePlayer(ServerPlayerData playerToRemove)
        {
            // Removing first keeps the leaving player out of the broadcast. If the player was not
            // listed, nothing is removed but the packet and event still go out.
            ServerPlayers.Remove(playerToRemove);

            var playerLeft = new PlayerLeftLobby(playerToRemove.PlayerData);
            foreach (var serverPlayer in ServerPlayers)
            {
                sendPacketToCurrentPlayers(playerLeft, serverPlayer);
            }

            PlayerLeftLobby?.Invoke(playerToRemove.PlayerData);
        }

        private GameRunner.GameRunner createGameRunner()
        {
            var logger = new UnityLogger();

            // The messenger keeps this same ServerPlayers list, not a copy.
            var gameMessenger = new GameMessenger(PacketManager, ServerPlayers);

            var playerViews = createPlayerViews(gameMessenger, logger);

            // HumanPlayerView is null; every player, human or bot, gets its view from
            // createPlayerViews.
            var settings = new GameRunnerSettings()
            {
                GameID = GameID,
                PlayerViews = playerViews,
                HumanPlayerView = null,
                Logger = logger
            };

            var gameRunner = CreateGameRunner(GameSettings, gameMessenger, settings);

            Log.Info("Creating game with id: " + GameID);

            // GameData goes out only after the runner exists, to every in-game human.
            notifyAllPlayersOfGameData(GameID, gameMessenger);

            return gameRunner;
        }

        private IPlayerView[] createPlayerViews(GameMessenger gameMessenger, ILogger serverLogger)
        {
            // CreateGame already checks the count, but this guard throws if the method is reached
            // with any other roster size.
            if (ServerPlayers.Count != GameSettings.Mode.NumberOfPlayers)
            {
                string error = string.Format("Invalid number of Server Players. Server Players Count:{0}, Allocated Slots:{1}", ServerPlayers.Count,
                                             GameSettings.Mode.NumberOfPlayers);
                throw new InvalidOperationException(error);
            }

            var views = new IPlayerView[ServerPlayers.Count];

            // Maps each PlayerData to its server record for the factory. A PlayerData listed twice
            // would make Dictionary.Add throw.
            var map = new Dictionary<PlayerData, ServerPlayerData>();
            for (int i = 0; i < ServerPlayers.Count; i++)
            {
                map.Add(ServerPlayers[i].PlayerData, ServerPlayers[i]);
            }

            var playerViewFactory = new PlayerViews.PlayerViewFactory(GameSettings, gameMessenger, map, serverLogger);
            // views[i] lines up with ServerPlayers[i], so view order follows join order.
            for (int i = 0; i < ServerPlayers.Count; i++)
            {
                Log.Info(ServerPlayers[i].PlayerData.ToString(), true);
                views[i] = playerViewFactory.Create(ServerPlayers[i].PlayerData);
            }

            return views;
        }

        private void sendPacketToCurrentPlayers(Packet packet, ServerPlayerData playerData)
        {
            // Only human players are sent packets; bots are skipped.
            if (playerData.PlayerData.PlayerType == PlayerType.Human)
            {
                PacketManager.SendPacket(packet, playerData.IPEndPoint);
            }
        }

        private void notifyAllPlayersOfGameData(string gameID, GameMessenger gameMessenger)
        {
            // Copies the roster into a new list for the packet. The null sender passed below means
            // no in-game human is excluded.
            var players = new List<PlayerData>(ServerPlayers.Select(p => p.PlayerData));
            var gameData = new GameData(gameID, players, GameSettings, BotID);
            gameMessenger.SendPacketToOtherPlayers(null, gameData);
        }

        private int getNextBotID(int lastBotID)
        {
            // starting index
            if (lastBotID == -1)
            {
                // -1 means there is no previous ID. A random start is drawn from ServerBots' range
                // and then advanced like any other ID.
                lastBotID = Random.NextInt(1, ServerBots.ServerBotsData.Count + 1);
            }

            var botId = lastBotID + 1;

            // Wraps to 1 when the next ID is not a key. For example, if 11 is not a key, a last ID
            // of 10 gives 1.
            if (!ServerBots.ServerBotsData.ContainsKey(botId))
            {
                botId = 1;
            }

            return botId;
        }
        
        private void onClientDisconnected(IPEndPoint ipEndPoint)
        {
            // Disconnects change the roster only while the lobby is filling.
            if (_isFindingPlayers)
            {
                ServerPlayerData serverPlayerData = null;
                for (int i = 0; i < ServerPlayers.Count; i++)
                {
                    // Players with a null endpoint are skipped, and the first endpoint match is
                    // the one removed.
                    if (ServerPlayers[i].IPEndPoint != null && ServerPlayers[i].IPEndPoint.Equals(ipEndPoint))
                    {
                        serverPlayerData = ServerPlayers[i];
                        break;
                    }
                }

                if (serverPlayerData != null)
                {
                    Log.Info("Client Disconnected. Removing Player: " + serverPlayerData);
                    RemovePlayer(serverPlayerData);
                }
            }
        }
    }
}
