/*
 * Implements the packet manager transport on LiteNetLib's NetManager and EventBasedNetListener. A
 * subclass builds the NetManager around Listener and passes it to ConnectToLiteNetSocket, which
 * sets the disconnect timeout and subscribes the handlers below. Update polls the manager while
 * Connecting or Connected, so the listener callbacks run there. They keep ConnectedPeers current
 * and forward connections, disconnections, received bytes and latency to the base class events.
 * Packets go out length-prefixed on the reliable ordered channel. Dispose, which is also used on
 * disconnect, stops the manager and unsubscribes the handlers.
 */
using Tech.Flow;
using Tech.General;

using LiteNetLib;
using LiteNetLib.Utils;
using System;

namespace Tech.Networking.PacketManager
{
    public abstract class LiteNetPacketManager : BasePacketManager, IDisposable
    {
        /// <summary>
        /// Created per instance; the NetManager must be built around this listener for the handlers
        /// to receive anything.
        /// </summary>
        protected readonly EventBasedNetListener Listener = new EventBasedNetListener();
        protected readonly System.Collections.Generic.List<NetPeer> ConnectedPeers = new System.Collections.Generic.List<NetPeer>();
        /// <summary>
        /// Read from LiteNetLib's own count, not from ConnectedPeers.
        /// </summary>
        protected int NumberOfConnectedPeers { get { return _socketConnection.ConnectedPeersCount; } }
        
        private NetManager _socketConnection;

        /// <summary>
        /// LiteNetLib disconnects a peer it has not heard from for this many milliseconds, which is
        /// ten seconds here.
        /// </summary>
        private const int DisconnectTimeOutInMilliSeconds = 10000;
        
        protected LiteNetPacketManager()
        {
        }
        
        public override void SendPacket( Packet packet, System.Net.IPEndPoint endPoint )
        {
            NetPeer peer = getConnectedPeerFromEndPoint( endPoint );
            // Only peers that have come through onPeerConnected can be sent to; anything else is
            // logged and dropped.
            if( peer == null )
            {
                Log.Error("Failed to find connected peer for endPoint: " + endPoint);
                return;
            }
            
            SendPacket( packet, peer );
        }
        
        public override void Update()
        {
            // There is no polling in NotConnected, where the manager may be stopped or not yet
            // set.
            if( State == ConnectionState.Connected ||
                State == ConnectionState.Connecting )
            {
                _socketConnection.PollEvents();
            }
        }

        public void Dispose()
        {
            if( _socketConnection != null )
            {
                _socketConnection.Stop();
            }

            // Unsubscribing means a later ConnectToLiteNetSocket subscribes the same handlers to
            // the same Listener once, not twice.
            deregisterFromEvents();
        }
        
        public void DisconnectPeer( System.Net.IPEndPoint endPoint )
        {
            NetPeer peer = getConnectedPeerFromEndPoint( endPoint );
            _socketConnection.DisconnectPeer( peer );
        }
        
        protected void ConnectToLiteNetSocket( NetManager socketConnection )
        {
            _socketConnection = socketConnection;
            _socketConnection.DisconnectTimeout = DisconnectTimeOutInMilliSeconds;

            registerForEvents();
        }
        
        protected override void DisconnectPacketManager()
        {
            Dispose();
        }

        private System.Net.IPEndPoint getEndPointFromNetPeer( NetPeer peer )
        {
            return new System.Net.IPEndPoint( peer.Address, peer.Port );
        }
        
        protected void SendPacket( Packet packet, NetPeer peer, bool flush = true )
        {
            var packetData = new NetDataWriter();
            byte[] packetBytes = packet.GetBytes();
            // Written with a length prefix that OnNetworkReceive reads back with
            // GetBytesWithLength.
            packetData.PutBytesWithLength( packetBytes, 0, (ushort)packetBytes.Length );
            
            peer.Send( packetData, DeliveryMethod.ReliableOrdered );
            
            if( flush )
            {
                // TriggerUpdate asks LiteNetLib to send now instead of waiting for its next update
                // cycle; pass false to batch several sends.
                _socketConnection.TriggerUpdate();
            }
        }
        
        private NetPeer getConnectedPeerFromEndPoint( System.Net.IPEndPoint endPoint )
        {
            // Peers match on address and port.
            return ConnectedPeers.Find( p => areNetEndPointsTheSame( p, endPoint ) );
        }
        
        /// <summary>
        /// The lambda above passes a NetPeer as the first argument, so NetPeer converts to
        /// IPEndPoint and its Address and Port are compared.
        /// </summary>
        private bool areNetEndPointsTheSame( System.Net.IPEndPoint endPoint, System.Net.IPEndPoint other )
        {
            return  endPoint.Address.Equals( other.Address ) &&
                endPoint.Port == other.Port;
        }
        
        //
        // LiteNet Events
        private void registerForEvents()
        {
            Listener.PeerConnectedEvent += onPeerConnected;
            Listener.NetworkReceiveEvent += OnNetworkReceive;
            Listener.NetworkReceiveUnconnectedEvent += OnNetworkReceiveUnconnected;
            Listener.PeerDisconnectedEvent += OnPeerDisconnected;
            Listener.NetworkErrorEvent += OnNetworkError;
            Listener.NetworkLatencyUpdateEvent += OnNetworkLatencyUpdate;
        }
        
        private void deregisterFromEvents()
        {
            Listener.PeerConnectedEvent -= onPeerConnected;
            Listener.NetworkReceiveEvent -= OnNetworkReceive;
            Listener.NetworkReceiveUnconnectedEvent -= OnNetworkReceiveUnconnected;
            Listener.PeerDisconnectedEvent -= OnPeerDisconnected;
            Listener.NetworkErrorEvent -= OnNetworkError;
            Listener.NetworkLatencyUpdateEvent -= OnNetworkLatencyUpdate;
        }

        protected virtual void onPeerConnected( NetPeer peer )
        {
            Log.Info("Peer Connected: " + peer, true ); 
            // A peer is listed only once; a repeat connection is logged but still reported.
            if( !ConnectedPeers.Contains( peer ) )
            {
                ConnectedPeers.Add( peer );
            }
            else
            {
                Log.Error("Socket Connection already has this peer in its Connected Peers list.");
            }
            
            var endPoint = getEndPointFromNetPeer( peer );
            notifyOfClientConnection( endPoint );
        }
        
        protected virtual void OnNetworkReceive( NetPeer peer, NetPacketReader reader, byte channel, DeliveryMethod deliveryMethod )
        {
            var packetBytes = reader.GetBytesWithLength();
            // The bytes are read out before Recycle hands the reader back to LiteNetLib.
            reader.Recycle();
            
            var sender = getEndPointFromNetPeer( peer );
            receivePacket( packetBytes, sender );
        }
        
        protected virtual void OnNetworkReceiveUnconnected( System.Net.IPEndPoint remoteEndPoint, NetPacketReader reader, UnconnectedMessageType messageType )
        {
            Log.Info("Receive Unconnected from: " + remoteEndPoint, true );
        }
        
        protected virtual void OnPeerDisconnected( NetPeer peer, DisconnectInfo disconnectInfo )
        {
            Log.Info("Peer Disconnected: " + peer + ". Reason = " + disconnectInfo.Reason, true );

            var endPoint = getEndPointFromNetPeer( peer );
            // A known peer means a lost connection. An unknown peer while Connecting means a
            // connection attempt failed, which resolves ClientPacketManager's future false.
            if( ConnectedPeers.Contains( peer ) )
            {
                ConnectedPeers.Remove( peer );
                notifyOfClientDisconnection( endPoint );
            }
            else if( State == ConnectionState.Connecting )
            {
                notifyOfClientFailedConnection( endPoint );
            }
            else
            {
                Log.Error("Can't disconnect peer as it is not in Connected Peers list.");
            }
        }
        
        protected virtual void OnNetworkError( System.Net.IPEndPoint endPoint, System.Net.Sockets.SocketError socketErrorCode )
        {
            Log.Error("Network error for end point: " + endPoint + ". Error Code = " + socketErrorCode );
        }

        protected void OnNetworkLatencyUpdate( NetPeer peer, int latencyInMilliSeconds )
        {
            var endPoint = getEndPointFromNetPeer( peer );
            notifyOfClientLatencyUpdate( endPoint, latencyInMilliSeconds );
        }
    }
}
