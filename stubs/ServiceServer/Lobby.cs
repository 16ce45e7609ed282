// Stands in for the service server: the outside lobby that finds a client a GameLift game server. It speaks the game's
// wire format over LiteNetLib (the connection key; length-prefixed packets of a 4-byte packet ID and a payload) and
// answers FindGameServer (17) with FindGameServerResponse (18) naming the one game server it is given.
using System;
using LiteNetLib;
using LiteNetLib.Utils;

namespace ServiceServer
{
    public class Lobby : IDisposable
    {
        private const uint FindGameServer = 17;
        private const uint FindGameServerResponse = 18;
        private readonly NetManager Manager;
        private readonly string GameServerAddress;
        private readonly int GameServerPort;

        public Lobby(int port, string gameServerAddress, int gameServerPort)
        {
            GameServerAddress = gameServerAddress;
            GameServerPort = gameServerPort;
            var listener = new EventBasedNetListener();
            listener.ConnectionRequestEvent += request => request.AcceptIfKey("StickCricket_ServerConnection");
            listener.NetworkReceiveEvent += (peer, reader, channel, method) => answer(peer, reader.GetBytesWithLength());
            Manager = new NetManager(listener);
            IsListening = Manager.Start(port);
        }

        public bool IsListening { get; }

        public void Update() => Manager.PollEvents();

        public void Dispose() => Manager.Stop();

        private void answer(NetPeer peer, byte[] packet)
        {
            if (BitConverter.ToUInt32(packet, 0) != FindGameServer) return;
            var response = new NetDataWriter();
            response.Put(BitConverter.GetBytes(FindGameServerResponse));
            response.Put(true);
            response.Put(GameServerAddress);
            response.Put(GameServerPort);
            response.Put(GameServerAddress + ":" + GameServerPort);
            response.Put(Guid.NewGuid().ToString());
            var framed = new NetDataWriter();
            framed.PutBytesWithLength(response.Data, 0, (ushort)response.Length);
            peer.Send(framed, DeliveryMethod.ReliableOrdered);
        }
    }
}
