/*
 * Two loopback tests drive the game's UDP packet managers against real LiteNetLib sockets. The
 * first test checks that a refused connect resolves to false, that a later successful connect is
 * reported once, and that a packet makes a round trip. The second test checks that a peer using
 * the wrong connection key is turned away and never reported to the server. Both tests take a free
 * port from the operating system and advance the managers with a polling helper that fails after
 * five seconds.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LiteNetLib;
using Tech.Flow;
using Tech.Networking;
using Tech.Networking.PacketManager;
using Xunit;

namespace Game.Tests
{
    public class NetworkingTests : IsolatedTest
    {
        [Fact]
        public void ClientAndServerExchangePacketsOverLoopback()
        {
            // Each test asks the OS for its own port, so tests running at once do not collide on a
            // fixed port.
            int port = freeUdpPort();
            var server = new ServerPacketManager(false, false);
            var client = new ClientPacketManager("127.0.0.1");
            try
            {
                // An attempt that a listener on the port refuses fails, and the retry is reported once.
                var refuserEvents = new EventBasedNetListener();
                // Every connection request is rejected, so the client's first attempt must resolve
                // its future to false rather than hang.
                refuserEvents.ConnectionRequestEvent += request => request.Reject();
                var refuser = new NetManager(refuserEvents);
                refuser.Start(port);
                Future<bool> refused = client.Connect(port);
                // Only the client is updated here; the refuser is polled inside the condition so
                // it can process and reject the request.
                pumpUntil(() => { refuser.PollEvents(); return refused.HasValueBeenSet; }, client);
                refuser.Stop();
                Assert.False(refused.Value);
                int connects = 0;
                // The handler is attached only after the refused attempt, so the later count of 1
                // covers the successful connect alone.
                client.ClientConnected += endPoint => connects++;

                Assert.True(server.Connect(port).Value);
                NetworkMessage? atServer = null;
                NetworkMessage? atClient = null;
                server.MessageReceived += message =>
                {
                    atServer = message;
                    // The reply goes back to the message's sender, so the client can receive a
                    // reply only after the server has received the client's packet.
                    server.SendPacket(new Packet(9u), message.Sender);
                };
                client.MessageReceived += message => atClient = message;

                Future<bool> connected = client.Connect(port);
                pumpUntil(() => connected.HasValueBeenSet, server, client);
                Assert.True(connected.Value);
                Assert.Equal(1, connects);

                // BitConverter writes 7u as four bytes in machine byte order, followed by the
                // payload {1, 2}; the assertions below expect Packet to read those four bytes as
                // ID 7 and the rest as the payload.
                client.SendPacket(new Packet(BitConverter.GetBytes(7u).Concat(new byte[] { 1, 2 }).ToArray()));
                pumpUntil(() => atClient != null, server, client);

                Assert.Equal(7u, atServer.Value.Packet.PacketID);
                Assert.Equal(new byte[] { 1, 2 }, atServer.Value.Packet.Payload);
                Assert.Equal(9u, atClient.Value.Packet.PacketID);
            }
            finally
            {
                client.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void ServerRejectsConnectionWithoutTheKey()
        {
            int port = freeUdpPort();
            var server = new ServerPacketManager(false, false);
            bool serverSawClient = false;
            server.ClientConnected += endPoint => serverSawClient = true;
            var listener = new EventBasedNetListener();
            bool rejected = false;
            listener.PeerDisconnectedEvent += (peer, info) => rejected = info.Reason == DisconnectReason.ConnectionRejected;
            var stranger = new NetManager(listener);
            try
            {
                Assert.True(server.Connect(port).Value);
                // With no port given, the stranger binds any free local port.
                stranger.Start();
                stranger.Connect("127.0.0.1", port, "WrongKey");

                pumpUntil(() => { stranger.PollEvents(); return rejected; }, server);
                Assert.False(serverSawClient);
            }
            finally
            {
                stranger.Stop();
                server.Dispose();
            }
        }

        private static void pumpUntil(Func<bool> condition, params IPacketManager[] packetManagers)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is checked before this assert, so a condition that is already true
                // never waits; otherwise the test fails once the loop has run for 5000 ms.
                Assert.True(stopwatch.ElapsedMilliseconds < 5000, "Timed out waiting on loopback.");
                foreach (IPacketManager packetManager in packetManagers)
                {
                    packetManager.Update();
                }
                // Each pass updates every manager and then sleeps 10 ms, so the condition is
                // checked about every 10 ms.
                Thread.Sleep(10);
            }
        }

        private static int freeUdpPort()
        {
            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Port 0 lets the OS pick a free ephemeral port; disposing the socket releases it
                // for the test to bind.
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }
    }
}
