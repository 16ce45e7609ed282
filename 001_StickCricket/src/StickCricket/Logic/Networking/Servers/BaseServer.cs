/*
 * Holds the client-side connection logic shared over an IPacketManager: disconnecting, waiting for
 * a response and disposal, with connecting and sending left to subclasses. The Disconnected event
 * fires both when Disconnect is called and when the packet manager reports a client disconnect.
 */
using System;
using Tech.Flow;
using Tech.Networking;
using PacketType = StickCricket.Logic.Networking.Packets.PacketType;

namespace StickCricket.Logic.Networking.Servers
{
    /// <summary>
    /// Client side of a server connection over one packet manager. As a Service it is updated
    /// every frame by Service.UpdateAll.
    /// </summary>
    public abstract class BaseServer : Service, IServer
    {
        protected BaseServer(IPacketManager packetManager) : base("Server")
        {
            PacketManager = packetManager;
            PacketManager.ClientDisconnected += onClientDisconnected;
        }

        #region IServer

        public event Action Disconnected;

        public abstract ServerType ServerType { get; }
        public IPacketManager PacketManager { get; }
        public abstract string GameServerID { get; }

        public abstract Future<bool> Connect();

        public void Disconnect()
        {
            PacketManager.Disconnect();
            Disconnected?.Invoke();
        }

        public abstract void SendPacket(Packet packet);

        public Future<Packet> SendPacketAndWaitForResponse(Packet packet, PacketType responseType)
        {
            // Each call registers its own handler on MessageReceived that ignores packets of other
            // types, and the handler is removed only when the future is deleted.
            Future<Packet> futureResponse = NewFuture<Packet>();
            Action<NetworkMessage> onMessageReceived = message =>
            {
                if (message.Packet.PacketID == (uint) responseType)
                {
                    futureResponse.SetValue(message.Packet);
                }
            };
            // The handler is subscribed before SendPacket, so the listener is already in place
            // when the request goes out.
            PacketManager.MessageReceived += onMessageReceived;
            futureResponse.Deleted += t => PacketManager.MessageReceived -= onMessageReceived;

            SendPacket(packet);
            return futureResponse;
        }

        public virtual void Dispose()
        {
            // Unsubscribing before Delete stops a later disconnect report from the packet manager
            // from reaching a deleted server.
            PacketManager.ClientDisconnected -= onClientDisconnected;
            Delete();
        }

        #endregion

        private void onClientDisconnected(System.Net.IPEndPoint endPoint)
        {
            Disconnected?.Invoke();
        }
    }
}
