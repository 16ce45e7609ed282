/*
 * Starts the dedicated game server in-process and joins a head-to-head game as a GameLift-type
 * client, reusing MatchTests.Join. The test checks the server ID in the handshake response and
 * that the creator added an AI opponent. In finally it disposes the client and deletes the
 * server's transient, even when an assertion fails.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using Tech.Flow;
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
        public void GameLiftClientIsSentByTheServiceServerToTheDedicatedServerAndJoinsAGame()
        {
            Transient dedicatedServer = global::Player.GameServer.Start();
            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), MetaData.Instance.AllStadiums[0]);
            PlayerData me = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            IServer server = ServerFactory.Create(ServerType.GameLift, settings, null);
            try
            {
                MatchTests.Join(server, settings, me, out ConnectToServerResponse response, out ClientGameCreator creator);
                // The server ID in the handshake must equal the text of a default-constructed
                // Guid.
                Assert.Equal(new Guid().ToString(), response.GameServerID);
                Assert.Contains(creator.Players, p => p.PlayerType == PlayerType.AI);
            }
            finally
            {
                server.Dispose();
                // The client is disposed before the dedicated server's transient is deleted.
                dedicatedServer.Delete();
            }
        }
    }
}
