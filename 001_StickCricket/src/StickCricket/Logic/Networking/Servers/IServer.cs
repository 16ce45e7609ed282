/*
 * Declares the server kinds and the server connection contract. A connection is opened through a
 * Future, packets are sent either without waiting or while waiting for a reply of a given
 * PacketType, and a Disconnected event is raised.
 */
using System;

using Tech.Networking;

using Packet = Tech.Networking.Packet;
using PacketType = StickCricket.Logic.Networking.Packets.PacketType;
using Tech.Flow;

using StickCricket.Logic.Networking.Packets;

namespace StickCricket.Logic.Networking.Servers
{
    public enum ServerType
    {
        EC2,
        Local,
        Custom,
        GameLift,
        /// <summary>
        /// MAX sits last at 4, equal to the number of kinds before it.
        /// </summary>
        MAX
    }

    public interface IServer : IDisposable
    {
        public event Action Disconnected;
        public ServerType ServerType { get; }
        public IPacketManager PacketManager { get; }
        public string GameServerID { get; }
        public Future<bool> Connect();
        public void Disconnect();
        public void Update();
        public void SendPacket(Packet packet);
        /// <summary>
        /// The returned Future resolves to the incoming packet of the requested responseType.
        /// </summary>
        public Future<Packet> SendPacketAndWaitForResponse(Packet packet, PacketType responseType);
    }
}
