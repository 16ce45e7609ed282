/*
 * Connects one client to a server through LiteNetLib and sends packets to that server.
 * ConnectPacketManager turns the base class's connection events into a future. A connection
 * resolves it true, a failed connection or a disconnect resolves it false, and the handlers are
 * removed once it resolves. SendPacket(Packet) sends only while Connected.
 */
using LiteNetLib;

using Tech.Flow;
using Tech.General;

namespace Tech.Networking.PacketManager
{
    public class ClientPacketManager : LiteNetPacketManager
    {
        private NetPeer _server;
        private readonly string ServerIPAddress;
        private const string LocalHost = "localhost";

        public ClientPacketManager( string serverIPAddress )
        {
            ServerIPAddress = serverIPAddress;
        }
        
        protected override Future<bool> ConnectPacketManager( int portNumber )
        {
            var futureConnectionResult = new Future<bool>( "Future" );

            // These handlers listen to the base events, which LiteNetPacketManager raises from
            // LiteNetLib's listener callbacks.
            var onClientConnected = new System.Action<System.Net.IPEndPoint >( (System.Net.IPEndPoint IPEndPoint) =>
            {
                futureConnectionResult.SetValue( true );
            });
            ClientConnected += onClientConnected;
            
            var onClientConnectionFailed = new System.Action<System.Net.IPEndPoint >( (System.Net.IPEndPoint IPEndPoint) =>
            {
                futureConnectionResult.SetValue( false );
            });
            ClientFailedToConnect += onClientConnectionFailed;
            ClientDisconnected += onClientConnectionFailed;

            futureConnectionResult.Arrived += ( (bool result) =>
                                               {
                                                    ClientConnected -= onClientConnected;
                                                    ClientFailedToConnect -= onClientConnectionFailed;
                                                    ClientDisconnected -= onClientConnectionFailed;
                                                });

            var client = new NetManager( Listener );
            // A failed Start resolves the future false and logs an error; the steps below still
            // run.
            if( !client.Start() )
            {
                futureConnectionResult.SetValue( false );
                Log.Error("Server is null. Failed to Start Socket Connection");
            }

            // The third argument is LiteNetLib's connection key. The server must expect the same
            // key to accept the connection.
            _server = client.Connect( ServerIPAddress, portNumber, "StickCricket_ServerConnection" );
            if( _server == null )
            {
                futureConnectionResult.SetValue( false );
                Log.Error("Server is null. Failed to connect");
            }

            // Stores the manager and hooks up the listener, so PollEvents in Update delivers the
            // peer events that the handlers above wait for.
            ConnectToLiteNetSocket( client );
            
            Log.Info("Attempting to connect client to server at: " + ServerIPAddress + ": " + portNumber, true );
            return futureConnectionResult;
        }
        
        public void SendPacket( Packet packet )
        {
            if( State == BasePacketManager.ConnectionState.Connected )
            {
                // _server is a NetPeer, so this picks the NetPeer overload and sends to it
                // directly, without looking it up among ConnectedPeers.
                SendPacket( packet, _server );
            }
            else
            {
                Log.Error("Failed to send packet because Packet manager has state: " + State);
            }
        }
    }
}
