/*
 * Client-side connection to a remote game server at a given address and port. The constructor
 * hands a new ClientPacketManager to the base and keeps a typed reference to the same object for
 * sending and disposal. Connect, Update and SendPacket all forward to it.
 */
using System;
using StickCricket.Logic.Core;
using Tech.Flow;
using Tech.General;
using Tech.Networking;
using Tech.Networking.PacketManager;

namespace StickCricket.Logic.Networking.Servers
{
    public class Server : BaseServer
    {
        public Server(string serverIPAddress, int serverPortNumber, string gameServerID, ServerType serverType)
            : base(new ClientPacketManager(serverIPAddress))
        {
            // May be null; the factory passes null for every server it builds with this class.
            ServerID = gameServerID;
            Type = serverType;
            
            ClientPacketManager = (ClientPacketManager) PacketManager;
            PortNumber = serverPortNumber;
        }

        public override ServerType ServerType => Type;
        public override string GameServerID => ServerID;

        public override Future<bool> Connect()
        {
            return PacketManager.Connect(PortNumber);
        }

        public override void Update()
        {
            PacketManager.Update();
        }
        
        public override void Dispose()
        {
            ClientPacketManager.Dispose();
        }

        public override void SendPacket(Packet packet)
        {
            ClientPacketManager.SendPacket(packet);
        }

        private readonly string ServerID;
        private readonly ServerType Type;
        private readonly ClientPacketManager ClientPacketManager;
        private readonly int PortNumber;
    }
}
