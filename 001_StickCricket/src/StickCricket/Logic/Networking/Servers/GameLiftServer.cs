/*
 * Connects to a game server in two stages inside a coroutine. It first connects to a service
 * server and asks it for a game server that matches the game settings and the player's trophy
 * count. It then connects a Server object to the address that comes back. Once connected, packets,
 * the packet manager and the game server ID all come from that inner Server, and its Disconnected
 * event is forwarded. Sending needs a finished connection, because it goes straight to the inner
 * server.
 */
using System;
using System.Collections;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Servers
{
    /// <summary>
    /// Client connection to a GameLift game server: the service server is asked for a game server
    /// for the game settings, and the connection then goes to the address it returns.
    /// </summary>
    public class GameLiftServer : Service, IServer
    {
        public GameLiftServer(bool isSubmissionBuild, GameSettings gameSettings) : base("GameLift Server")
        {
            // The service server is created here but is only connected when Connect runs.
            ServiceServer = new StickCricketServiceServer(null, isSubmissionBuild);
            GameSettings = gameSettings;
        }

        #region IServer

        public event Action Disconnected;

        public ServerType ServerType => ServerType.GameLift;
        public IPacketManager PacketManager => _gameServer?.PacketManager;
        public string GameServerID => _gameServer?.GameServerID;

        /// <summary>
        /// Resolves false when the service server can't be reached or finds no game server.
        /// </summary>
        public Future<bool> Connect()
        {
            var futureConnectResult = new Future<bool>();
            // The coroutine resolves the returned future: false at the first stage that fails,
            // otherwise the game server's own connect result.
            NewCoroutine(() => findAndConnectToGameServer(futureConnectResult));
            return futureConnectResult;
        }

        public void Disconnect()
        {
            _gameServer?.Disconnect();
        }

        public void SendPacket(Packet packet)
        {
            _gameServer.SendPacket(packet);
        }

        public Future<Packet> SendPacketAndWaitForResponse(Packet packet, PacketType responseType)
        {
            return _gameServer.SendPacketAndWaitForResponse(packet, responseType);
        }

        public void Dispose()
        {
            ServiceServer.Dispose();
            _gameServer?.Dispose();
            Delete();
        }

        #endregion

        private IEnumerator findAndConnectToGameServer(Future<bool> futureConnectResult)
        {
            Future<bool> futureServiceConnect = ServiceServer.Connect();
            yield return futureServiceConnect;
            if (!futureServiceConnect.Value)
            {
                futureConnectResult.SetValue(false);
                yield break;
            }

            // The trophy count is cast to uint and passed with the stadium data to build the
            // matchmaking data sent in the FindGameServer request.
            int playerTrophyCount = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
            var findGameServer = new FindGameServer(GameSettings,
                MatchmakingData.CreateFromStadiumData(GameSettings.StadiumData, (uint) playerTrophyCount));
            Future<Packet> futureResponse = ServiceServer.SendPacketAndWaitForResponse(findGameServer, PacketType.FindGameServerResponse);
            yield return futureResponse;
            var response = new FindGameServerResponse(futureResponse.Value.GetBytes());
            // A response saying no game server was found ends the attempt with false, and no inner
            // Server is created.
            if (!response.DidFindGameServer)
            {
                futureConnectResult.SetValue(false);
                yield break;
            }

            _gameServer = new Server(response.GameServerIPAddress, response.GameServerPortNumber, response.GameServerID, ServerType.GameLift);
            // Forwarding the inner server's Disconnected makes this object report game server
            // disconnects; disconnects of the service server are not forwarded.
            _gameServer.Disconnected += () => Disconnected?.Invoke();
            Future<bool> futureGameConnect = _gameServer.Connect();
            yield return futureGameConnect;
            // The overall result is the inner server's connect result, so a failed game server
            // connection resolves false even though the lookup succeeded.
            futureConnectResult.SetValue(futureGameConnect.Value);
        }

        private readonly StickCricketServiceServer ServiceServer;
        private readonly GameSettings GameSettings;
        private Server _gameServer;
    }
}
