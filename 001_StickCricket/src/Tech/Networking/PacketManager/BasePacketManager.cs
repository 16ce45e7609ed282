/*
 * Holds the connection state machine and the events shared by every packet manager, and leaves the
 * transport to subclasses. Connect moves from NotConnected to Connecting and hands the port to
 * ConnectPacketManager, whose future result moves the state on. Disconnect is allowed only when
 * Connected. Subclasses feed raw received bytes to receivePacket, which parses them into a
 * NetworkMessage for MessageReceived, and they report peer changes through the notify methods.
 */
using System;
using System.Net;

using Tech.Flow;

namespace Tech.Networking.PacketManager
{
    public abstract class BasePacketManager : IPacketManager
    {
        public enum ConnectionState
        {
            NotConnected,
            Connecting,
            Connected
        }
        
        //
        // Delegates
        public event Action<NetworkMessage> MessageReceived;

        public event Action<IPEndPoint> ClientConnected;
        public event Action<IPEndPoint> ClientFailedToConnect; 
        public event Action<IPEndPoint> ClientDisconnected;
		public event Action<IPEndPoint, int> ClientLatencyUpdate;
        
        // Properties
        public ConnectionState State { get; private set; }

        protected BasePacketManager()
        {
        }
        
        public Future<bool> Connect( int portNumber )
        {
            // Connect may be called again only from NotConnected, such as after a failed attempt.
            if( State == ConnectionState.Connected ||
                State == ConnectionState.Connecting )
            {
                throw new InvalidOperationException("Attempting to Connect after Connect has already been called");
            }
            
            State = ConnectionState.Connecting;
            Future<bool> futureResult = ConnectPacketManager( portNumber );
            // State follows the result: true gives Connected, false gives NotConnected. A failed
            // attempt releases what it started, so a retry starts clean.
            futureResult.Arrived += (bool result) =>
            {
                State = futureResult.Value ? ConnectionState.Connected : ConnectionState.NotConnected;
                if( !futureResult.Value )
                {
                    DisconnectPacketManager();
                }
            };
            
            return futureResult;
        }
        
        /// <summary>
        /// Must return a future that resolves to true or false; the handler added in Connect sets
        /// the state from it.
        /// </summary>
        protected abstract Future<bool> ConnectPacketManager( int portNumber );
        
        public void Disconnect()
        {
            // Disconnect is valid only in Connected; both other states throw.
            if( State == ConnectionState.NotConnected )
            {
                throw new InvalidOperationException("Attempting to disconnect before Connect has been called.");
            }
            
            if( State == ConnectionState.Connecting )
            {
                throw new InvalidOperationException("Attempting to disconnect in the middle of a connection request.");
            }
            
            // The subclass releases the transport before the state reads NotConnected.
            DisconnectPacketManager();
            State = ConnectionState.NotConnected;
        }
        
        protected abstract void DisconnectPacketManager();
        
        protected void receivePacket( byte[] packetBytes, System.Net.IPEndPoint sender )
        {
            try
            {
                // Bytes shorter than the four-byte ID fail here and surface as a PacketException.
                Packet packet = new Packet( packetBytes );
                NetworkMessage networkMessage = new NetworkMessage( sender, packet );
                
                if( MessageReceived != null )
                {
                    MessageReceived( networkMessage );
                }
            }
            catch( Exception exception )
            {
                // The try also covers the MessageReceived handlers, so an exception thrown by a
                // handler is wrapped in a PacketException as well.
                throw new PacketException( packetBytes, sender, "Failed to Create Packet.", exception );
            }
        }

        public abstract void SendPacket( Packet packet, System.Net.IPEndPoint endPoint );
        
        /// <summary>
        /// Events can be raised only by the class that declares them, so subclasses go through
        /// these helpers to raise them.
        /// </summary>
        protected void notifyOfClientConnection( IPEndPoint remoteEndPoint )
        {
            if( ClientConnected != null )
            {
                ClientConnected( remoteEndPoint );
            }
        }

        protected void notifyOfClientFailedConnection( IPEndPoint remoteEndPoint )
        {
            if( ClientFailedToConnect != null )
            {
                ClientFailedToConnect( remoteEndPoint );
            }
        }

        protected void notifyOfClientDisconnection( IPEndPoint remoteEndPoint )
        {
            if( ClientDisconnected != null )
            {
                ClientDisconnected( remoteEndPoint );
            }
        }

        protected void notifyOfClientLatencyUpdate( IPEndPoint remoteEndPoint, int latencyInMilliSeconds )
        {
            if( ClientLatencyUpdate != null )
            {
                ClientLatencyUpdate( remoteEndPoint, latencyInMilliSeconds );
            }
        }

        public abstract void Update();
    }
}
