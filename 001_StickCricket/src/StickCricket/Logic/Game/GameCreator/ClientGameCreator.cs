/*
 * Joins a matchmaking game over a server connection in two coroutine stages and resolves a future
 * with either a GameRunner or a disconnect error. The packet manager callback only queues network
 * messages. The second stage drains that queue each frame, updating the lobby as players join or
 * leave, until a GameData packet arrives. The first stage's Deleted handler starts the second, and
 * the second's Deleted handler builds the runner. A client disconnect before the result future is
 * deleted sets a Disconnected result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using Tech.Flow;
using Tech.General;
using Tech.Networking;
using Coroutine = Tech.Flow.Coroutine;

namespace StickCricket.Logic.Game.GameCreator
{
    public class ClientGameCreator : BaseClientGameCreator
    {
        private Future<GameCreationResult> _createGameFuture;

        private readonly IServer Server;
        private readonly int LastSeenBotID;

        /// <summary>
        /// Filled by the network callback and emptied only inside waitForGameData, so messages that
        /// arrive during the connect stage wait here until the second stage starts.
        /// </summary>
        private readonly Queue<NetworkMessage> MessageQueue = new Queue<NetworkMessage>();

        public ClientGameCreator(IServer server, PlayerData playerData, GameSettings gameSettings,
            IPlayerViewFactory playerViewFactory, int lastSeenBotID) : base(playerData, gameSettings,
            playerViewFactory)
        {
            Server = server;
            LastSeenBotID = lastSeenBotID;
            // Both handlers are removed when this creator is deleted, so the packet manager stops
            // calling into it.
            Server.PacketManager.MessageReceived += onNetworkMessageReceived;
            Server.PacketManager.ClientDisconnected += onClientDisconnected;
            Deleted += (t) =>
            {
                Server.PacketManager.MessageReceived -= onNetworkMessageReceived;
                Server.PacketManager.ClientDisconnected -= onClientDisconnected;
            };
        }

        public override Future<GameCreationResult> CreateGame()
        {
            _createGameFuture = NewFuture<GameCreationResult>();

            // Connect the Game then wait for Join Acks as well.
            // Add all the Players that are in the game lobby.
            Log.Info("ClientGameCreator.CreateGame");
            // Deletion of this coroutine serves as its completion signal; the GameData stage is
            // created inside that handler.
            Coroutine createGameCoroutine = NewCoroutine(
                () => { return connectToGameAndWaitForAck(); });

            createGameCoroutine.Deleted += (t) =>
            {
                Future<GameData> futureGameData = NewFuture<GameData>();
                Coroutine waitingForGameDataCoroutine = NewCoroutine(
                    () => { return waitForGameData(futureGameData); });
                waitingForGameDataCoroutine.Deleted += (t2) =>
                {
                    // Both checks matter: GameData may never have arrived, and a disconnect may
                    // already have set a result, which this branch leaves in place.
                    if (futureGameData.HasValueBeenSet && !_createGameFuture.HasValueBeenSet)
                    {
                        // Game is created!
                        GameRunner.GameRunner gameRunner = CreateGameRunner(futureGameData.Value);
                        { _createGameFuture.SetValue(new GameCreationResult(ServerError.None, gameRunner)); }
                    }
                    else
                    {
                        Log.Warning($"Future Game data has not been set. The client should be handling a server error.");
                    }
                };
            };

            return _createGameFuture;
        }

        protected override GameRunner.GameRunner CreateGameRunner(GameSettings gameSettings, GameRunnerSettings gameRunnerSettings)
        {
            return new ClientGameRunner(gameSettings, Server, gameRunnerSettings, "Client Game Runner");
        }

        private IEnumerator connectToGameAndWaitForAck()
        {
            // Send Connect To Game packet and wait for Ack.
            int playerTrophyCount = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
            // The trophy count is cast to uint and combined with the stadium data for matchmaking.
            MatchmakingData matchMakingData =
                MatchmakingData.CreateFromStadiumData(GameSettings.StadiumData, (uint) playerTrophyCount);
            ConnectToGameForMatchMaking connectToGamePacket =
                new ConnectToGameForMatchMaking(matchMakingData, PlayerData, GameSettings, Server.GameServerID, LastSeenBotID);

            Log.Info("Send Connect To Game Request: " + connectToGamePacket);
            Future<Packet> futureConnectAckPacket =
                Server.SendPacketAndWaitForResponse(connectToGamePacket, PacketType.ConnectToGameAck);
            yield return futureConnectAckPacket;
            Log.Info("Received Connect To Game Ack");

            ConnectToGameAck connectToGameAckPacket =
                new ConnectToGameAck(futureConnectAckPacket.Value.GetBytes());

            // Each lobby player in the ack goes through AddPlayer, so PlayerJoinedLobby fires for
            // them too, and a duplicate throws.
            for (int i = 0; i < connectToGameAckPacket.PlayersInLobby.Length; i++)
            {
                AddPlayer(connectToGameAckPacket.PlayersInLobby[i]);
            }
        }

        private IEnumerator waitForGameData(Future<GameData> futureGameData)
        {
            Log.Info("ClientGameCreator.waitForGameData...");
            // Each pass empties the whole queue and then yields; packets other than GameData,
            // PlayerJoinedLobby and PlayerLeftLobby are dequeued and dropped.
            while (!futureGameData.HasValueBeenSet)
            {
                while (MessageQueue.Count > 0)
                {
                    NetworkMessage networkMessage = MessageQueue.Dequeue();
                    // Join or leave packets queued behind GameData in the same batch are still
                    // applied, because the inner loop keeps draining after the value is set.
                    if (networkMessage.Packet.PacketID == (uint) PacketType.GameData)
                    {
                        futureGameData.SetValue(new GameData(networkMessage.Packet.GetBytes()));
                    }
                    else if (networkMessage.Packet.PacketID == (uint) PacketType.PlayerJoinedLobby)
                    {
                        PlayerJoinedLobby playerJoinedLobby = new PlayerJoinedLobby(networkMessage.Packet.GetBytes());
                        AddPlayer(playerJoinedLobby.PlayerData);
                    }
                    else if (networkMessage.Packet.PacketID == (uint) PacketType.PlayerLeftLobby)
                    {
                        PlayerLeftLobby playerLeftLobby = new PlayerLeftLobby(networkMessage.Packet.GetBytes());
                        RemovePlayer(playerLeftLobby.PlayerData);
                    }
                }

                yield return null;
            }
        }

        private void onNetworkMessageReceived(NetworkMessage message)
        {
            MessageQueue.Enqueue(message);
        }
        
        private void onClientDisconnected(IPEndPoint client)
        {
            // Checks IsDeleted, not HasValueBeenSet; before CreateGame is called the future is
            // null, and after it is deleted a disconnect only logs a warning.
            if (_createGameFuture != null && !_createGameFuture.IsDeleted)
            {
                GameCreationResult errorResult = new GameCreationResult(ServerError.Disconnected, null);
                _createGameFuture.SetValue(errorResult);
            }
            else
            {
                Log.Warning($"Game Creator detected client disconnecting but game already created.");
            }
        }
    }
}
