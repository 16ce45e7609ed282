using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using Tech.Flow;
using Tech.General;

namespace StickCricket.Logic.Networking.Servers
{
    /**
     * This is the 'local' game server version
     * For 'Single player'/'Local Multiplayer' games
     */
    class LocalServer : Server
    {

        /// <summary>
        /// The client side connects to localhost, and LocalRemoteServer listens in the same
        /// process.
        /// </summary>
        public LocalServer(string serverIPAddress, int serverPortNumber, ServerType serverType, PlayerData tutorialBot) 
            : base(serverIPAddress, serverPortNumber, null, serverType)
        {
            Log.Info("Create Local Server");
            _localRemoteServer = new LocalRemoteServer(tutorialBot);
        }

        /// <summary>
        /// The in-process server must be listening before the client connects, so the client
        /// connect runs only after the remote connect succeeds.
        /// </summary>
        public override Future<bool> Connect()
        {
            var futureConnectResult = NewFuture<bool>();

            var remoteServerConnectFuture = _localRemoteServer.ConnectAsync();
            remoteServerConnectFuture.Arrived += remoteConnectResult =>
            {
                if (remoteConnectResult)
                {
                    base.Connect().Arrived += connectResult =>
                    {
                        // We only need to hear back once as we are connected to this local server
                        futureConnectResult.SetValue(connectResult);
                    };
                }
                else
                {
                    Log.Error("Failed to connect local remote server.");
                    futureConnectResult.SetValue(false);
                }
            };

            return futureConnectResult;
        }

        public override void Dispose()
        {
            base.Dispose();
            
            Log.Info("Dispose Local Server");
            
            // The base client is disposed first, and only then the in-process server it talks to.
            _localRemoteServer.Dispose();
            _localRemoteServer = null;
            _isDisposed = true;
        }

        public override void Update()
        {
            // Update can still be called after Dispose, and _localRemoteServer is null by then.
            if (_isDisposed) return;
            
            // Update this first so incoming packets arrive before in flight packets from the server
            _localRemoteServer.Update();
            base.Update();
        }

        private LocalRemoteServer _localRemoteServer;
        private bool _isDisposed;
    }
}
