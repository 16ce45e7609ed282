using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.GameRunner;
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

        [Fact]
        public void CustomClientPlaysAHeadToHeadToItsEndOnTheDedicatedServer()
        {
            ServerFactory.CustomServerIPAddress = ServerFactory.LocalHost;
            Transient dedicatedServer = global::Player.GameServer.Start();
            try
            {
                GameRunner runner = join(ServerType.Custom, out IServer server, out _).GameRunner;
                PlayerData winner = null;
                runner.GameFinished += end => winner = end.Winner;
                Transient loaded = runner.LoadGame();
                TestBoot.RunUntil(() => loaded.IsDeleted, 100, 1);
                runner.RunGame();
                TestBoot.RunUntil(() => winner != null, 8000, 1);
                Assert.Contains(winner, runner.GetPlayerData());
                server.Dispose();
            }
            finally
            {
                dedicatedServer.Delete();
            }
        }

        [Fact]
        public void GameLiftClientIsSentByTheServiceServerToTheDedicatedServerAndJoinsAGame()
        {
            Transient dedicatedServer = global::Player.GameServer.Start();
            try
            {
                join(ServerType.GameLift, out IServer server, out ClientGameCreator creator);
                Assert.Contains(creator.Players, p => p.PlayerType == PlayerType.AI);
                server.Dispose();
            }
            finally
            {
                dedicatedServer.Delete();
            }
        }

        /// <summary>Connects as the lobby does (connect, ConnectToServer handshake, game creator) to a head-to-head game.</summary>
        private static GameCreationResult join(ServerType serverType, out IServer server, out ClientGameCreator creator)
        {
            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), MetaData.Instance.AllStadiums[0]);
            PlayerData me = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            server = ServerFactory.Create(serverType, settings, null);
            Future<bool> connected = server.Connect();
            TestBoot.RunUntil(() => connected.HasValueBeenSet, 400, 1);
            Assert.True(connected.Value);
            Future<Packet> handshake = server.SendPacketAndWaitForResponse(new ConnectToServer(10u), PacketType.ConnectToServerResponse);
            TestBoot.RunUntil(() => handshake.HasValueBeenSet, 400, 1);
            var response = new ConnectToServerResponse(handshake.Value.GetBytes());
            Assert.True(response.IsConnectedToServer);
            Assert.Equal(new Guid().ToString(), response.GameServerID);

            creator = new ClientGameCreator(server, me, settings, new MatchTests.ClientViewFactory(me, server), -1);
            Future<GameCreationResult> created = creator.CreateGame();
            TestBoot.RunUntil(() => created.HasValueBeenSet, 400, 1);
            Assert.Equal(ServerError.None, created.Value.Error);
            return created.Value;
        }
    }
}
