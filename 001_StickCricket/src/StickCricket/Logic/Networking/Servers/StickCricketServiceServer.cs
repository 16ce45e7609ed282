/*
 * Client connection to the service server, picking live or development address and port from one
 * flag given at construction. It reports itself as a GameLift server type and exposes whether the
 * packet manager's state is Connected. Connect, update and send calls go to a ClientPacketManager
 * it keeps a typed reference to.
 */
using StickCricket.Logic.Core;
using Tech.Flow;
using Tech.Networking;
using Tech.Networking.PacketManager;

namespace StickCricket.Logic.Networking.Servers
{
    class StickCricketServiceServer : BaseServer
    {
        public StickCricketServiceServer(string gameServerID, bool useLiveServer) : 
            base(new ClientPacketManager(getIPAddress(useLiveServer)))
        {
            ServerID = gameServerID;
            UseLiveServer = useLiveServer;
            
            ClientPacketManager = (ClientPacketManager) PacketManager;
        }

        public override ServerType ServerType => ServerType.GameLift;
        public override string GameServerID => ServerID;

        public bool IsConnected => ClientPacketManager.State == ClientPacketManager.ConnectionState.Connected;
        
        /// <summary>
        /// Live uses port 20020, development 10010; the address comes from the same flag in
        /// getIPAddress.
        /// </summary>
        private int portNumber => UseLiveServer?20020:10010;

        /// <summary>
        /// Base update runs before the packet manager is pumped.
        /// </summary>
        public override void Update()
        {
            base.Update();
            PacketManager.Update();
        }

        public override void Dispose()
        {
            base.Dispose();
            ClientPacketManager.Dispose();
        }

        public override Future<bool> Connect()
        {
            return PacketManager.Connect(portNumber);
        }

        public override void SendPacket(Packet packet)
        {
            ClientPacketManager.SendPacket(packet);
        }

        /// <summary>
        /// Static because it runs inside the base constructor call, before any instance field is
        /// set.
        /// </summary>
        private static string getIPAddress(bool useLiveServer)
        {
            return useLiveServer ? ServerSettings.LiveServerIPAddress : ServerSettings.DevelopmentServerIPAddress;
        }

        private readonly string ServerID;
        private readonly bool UseLiveServer;
        private readonly ClientPacketManager ClientPacketManager;
    }
}
