using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using Tech.Flow;
using Tech.Networking;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Clients of the dedicated game server, started in-process by the code "dotnet run --project Player -- server" runs.
    /// </summary>
    public class ServerTests : IsolatedTest
    {
        public ServerTests()
        {
            TestBoot.Boot();
        }

        /// <summary>Connects as the lobby does (connect, ConnectToServer handshake, game creator) to a head-to-head game.</summary>
        [Fact]
        public void GameLiftClientIsSentByTheServiceServerToTheDedicatedServerAndJoinsAGame()
        {
            Transient dedicatedServer = global::Player.GameServer.Start();
            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), MetaData.Instance.AllStadiums[0]);
            PlayerData me = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            IServer server = ServerFactory.Create(ServerType.GameLift, settings, null);
            try
            {
                Future<bool> connected = server.Connect();
                TestBoot.RunUntil(() => connected.HasValueBeenSet, 400, 1);
                Assert.True(connected.Value);
                Future<Packet> handshake = server.SendPacketAndWaitForResponse(new ConnectToServer(10u), PacketType.ConnectToServerResponse);
                TestBoot.RunUntil(() => handshake.HasValueBeenSet, 400, 1);
                var response = new ConnectToServerResponse(handshake.Value.GetBytes());
                Assert.True(response.IsConnectedToServer);
                Assert.Equal(new Guid().ToString(), response.GameServerID);

                var creator = new ClientGameCreator(server, me, settings, new MatchTests.ClientViewFactory(me, server), -1);
                Future<GameCreationResult> created = creator.CreateGame();
                TestBoot.RunUntil(() => created.HasValueBeenSet, 400, 1);
                Assert.Equal(ServerError.None, created.Value.Error);
                Assert.Contains(creator.Players, p => p.PlayerType == PlayerType.AI);
            }
            finally
            {
                server.Dispose();
                dedicatedServer.Delete();
            }
        }
    }
}
