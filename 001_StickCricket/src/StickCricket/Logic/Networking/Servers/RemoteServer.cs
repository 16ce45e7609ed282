/*
 * Base for the server side that listens for clients and sets up games. Its packet manager is
 * created with the object and wired to onMessageReceived in the constructor. ConnectAsync binds it
 * to a port and Update pumps it. Incoming packets are sorted by ID into a version handshake or one
 * of two connect-to-game requests that subclasses handle. For GameLift servers the port is not
 * fixed but found by scanning, retried until a bind succeeds.
 */
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.General;
using Tech.Networking;
using Tech.Networking.PacketManager;
using System;
using System.Net;

namespace StickCricket.Logic.Networking.Servers
{
    /*
     * This class is the equivalent of the client Server class
     * It will listen for servers and setup games
     */
    
    public abstract class RemoteServer : Transient, IDisposable
    {
        public RemoteServer(bool isGameLiftServer) : base()
        {
            Log.Info(BuildInfo.IsSubmissionBuild ? "Live Server" : "Development Server", false);
            
            IsGameLiftServer = isGameLiftServer;
            
            PacketManager.MessageReceived += onMessageReceived;
        }

        /// <summary>
        /// Created by the property initializer, which runs before the constructor body, so the
        /// event subscription there always has an instance.
        /// </summary>
        public ServerPacketManager PacketManager { get; } =
            new ServerPacketManager(BuildInfo.IsSubmissionBuild, true, "GameServerConnections.stats");

        public int PortNumber { get; private set; }
        
        #region Callback from Server
        
        protected abstract string GameServerID { get; }
        public abstract void PlayerConnectedToGame(IPEndPoint endPoint, ConnectToGame connectToGamePacket);

        public abstract void PlayerConnectedToGame(IPEndPoint endPoint, ConnectToGameForMatchMaking connectToGamePacket);

        #endregion

        #region Server Connection and Setup
        
        /// <summary>
        /// Same values the client-side factory uses for its port, keyed on the same build flag, so
        /// a local client and server meet on one port.
        /// </summary>
        private static int defaultPortNumber => BuildInfo.IsSubmissionBuild ? 7700 : 8800;

        /// <summary>
        /// Non-GameLift servers return the packet manager's own connect future. GameLift servers
        /// get a future that a coroutine from the Transient base resolves.
        /// </summary>
        public virtual Future<bool> ConnectAsync()
        {
            PortNumber = defaultPortNumber;
            if (IsGameLiftServer)
            {
                var futureConnectionResult = NewFuture<bool>();
                NewCoroutine(()=>findAvailablePortAndConnect(futureConnectionResult));
                return futureConnectionResult;
            }
            else
            {
                return PacketManager.Connect(PortNumber);
            }
        }

        /// <summary>
        /// Each pass detects a free port between 8800 and 9800 and waits for the connect future; on
        /// failure it detects again and retries. The outer future is only ever set to true, on the
        /// first successful bind.
        /// </summary>
        private IEnumerator findAvailablePortAndConnect(Future<bool> futureConnectResult)
        {
            bool hasConnected = false;
            while (!hasConnected)
            {
                PortDetector portDetector = new PortDetector(8800, 9800);
                PortNumber = portDetector.GetAvailablePort();
                Future<bool> futureResult = PacketManager.Connect(PortNumber);
                yield return futureResult;
                if (futureResult.Value == true)
                {
                    futureConnectResult.SetValue(true);
                    break;
                }
            }
        }

        public virtual void Dispose()
        {
            PacketManager.Dispose();
        }
        
        #endregion

        public virtual void Update()
        {
            PacketManager.Update();
        }
        
        #region Private Methods

        #region Message Handling

        private void onMessageReceived(NetworkMessage message)
        {
            // IDs 2 and 26 are both connect-to-game requests, parsed into different packet types
            // and sent to the matching PlayerConnectedToGame overload. ID 0 is the server
            // handshake, and all other IDs are ignored here.
            var packetID = message.Packet.PacketID; 
            if (packetID == 2u)
            {
                var connectToGamePacket = new ConnectToGame(message.Packet.GetBytes());
                PlayerConnectedToGame(message.Sender, connectToGamePacket);
            }
            else if (packetID == 26u)
            {
                var connectToGamePacket = new ConnectToGameForMatchMaking(message.Packet.GetBytes());
                PlayerConnectedToGame(message.Sender, connectToGamePacket);
            }
            else
            if(packetID == 0u)
            {
                var connectPacket = new ConnectToServer(message.Packet.GetBytes());
                
                // A client is compatible only when its version equals exactly 10; the reply goes
                // straight back to the sender with this server's GameServerID.
                var isCompatible = connectPacket.ClientVersion == 10u;

                var connectResponsePacket = new ConnectToServerResponse(isCompatible, GameServerID,
                    ServerError.IncompatibleVersion);
                
                PacketManager.SendPacket(connectResponsePacket, message.Sender);
            }
        }
        
        #endregion
        
        private readonly bool IsGameLiftServer;
        #endregion
        
    }
}
