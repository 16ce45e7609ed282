/*
 * Network packet contract: connect on a port through a Future, send packets to endpoints, and
 * report messages, disconnects and per-endpoint latency through events.
 */
using Tech.Flow;
using System;

namespace Tech.Networking
{
    public interface IPacketManager
    {
        event Action<NetworkMessage> MessageReceived;

        event Action<System.Net.IPEndPoint> ClientDisconnected;

        event Action<System.Net.IPEndPoint, int> ClientLatencyUpdate;

        Future<bool> Connect( int portNumber );
        void Disconnect();

        /// <summary>
        /// Exposes an Update method alongside the events.
        /// </summary>
        void Update();

        void SendPacket( Packet packet , System.Net.IPEndPoint endPoint );
    }
}
