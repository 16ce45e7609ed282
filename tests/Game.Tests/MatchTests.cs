/*
 * Plays a full head-to-head match against the in-process local server, and checks which candidate
 * game the matchmaker picks. The match test connects through Join, which ServerTests also uses,
 * and builds one ClientPlayerView per player through ClientViewFactory. The local player's view
 * sends ready, its bowler choice and a four each round. Every view finishes a round only once the
 * server relays a PlayerRoundScore for its own player. The test counts rounds and relayed scores
 * from the packet stream, and sleeps a millisecond each frame so the server's threads move on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using Tech.Flow;
using Tech.Networking;
using Xunit;

namespace Game.Tests
{
    public class MatchTests : IsolatedTest
    {
        /// <summary>
        /// The IsolatedTest base constructor runs first, so each test boots onto statics that Reset
        /// has just put back.
        /// </summary>
        public MatchTests()
        {
            TestBoot.Boot();
        }

        [Fact]
        public void HeadToHeadAgainstTheLocalServerEndsWithAWinner()
        {
            // The same settings go to the server and to Join, so both sides describe one game.
            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), MetaData.Instance.AllStadiums[0]);
            // The test compares against this object's PlayerID to pick out the local player's
            // scores, and the view factory compares against the object itself.
            PlayerData me = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            IServer server = ServerFactory.Create(ServerType.Local, settings, null);
            try
            {
                // Only one human joins, so the creator is expected to have filled a seat with an
                // AI player.
                GameCreationResult created = Join(server, settings, me, out _, out ClientGameCreator creator);
                Assert.Contains(creator.Players, p => p.PlayerType == PlayerType.AI);

                var echoedScores = new List<RoundScore>();
                // Records each PlayerRoundScore the server sends about the local player, so the
                // test can later demand one relayed score per round.
                server.PacketManager.MessageReceived += message =>
                {
                    // The packet bytes are parsed once here to filter by player and parsed again
                    // to read the score.
                    if (message.Packet.PacketID == (uint) PacketType.PlayerRoundScore && new PlayerRoundScore(message.Packet.GetBytes()).PlayerID == me.PlayerID)
                    {
                        echoedScores.Add(new PlayerRoundScore(message.Packet.GetBytes()).RoundScore);
                    }
                };

                GameRunner runner = created.GameRunner;
                int rounds = 0;
                PlayerData winner = null;
                // The handlers are attached before LoadGame and RunGame, so no round end or game
                // end can be missed.
                runner.RoundFinished += r => rounds++;
                runner.GameFinished += end => winner = end.Winner;
                // LoadGame hands back a transient that is deleted when loading is done, and
                // RunGame is only started after that.
                Transient loaded = runner.LoadGame();
                TestBoot.RunUntil(() => loaded.IsDeleted, 100, 1);
                runner.RunGame();
                // The whole match gets up to 8000 frames, each with a 1 ms sleep, to produce a
                // winner.
                TestBoot.RunUntil(() => winner != null, 8000, 1);

                // At least 18 rounds must be played, and each round must have exactly one relayed
                // score for the local player. Each score must be the four that ClientPlayerView
                // sent.
                Assert.True(rounds >= 18);
                Assert.Equal(rounds, echoedScores.Count);
                Assert.All(echoedScores, s => Assert.Equal(4, s.Score));
                // The winner must be one of the game's own players.
                Assert.Contains(winner, runner.GetPlayerData());
            }
            finally
            {
                server.Dispose();
            }
        }

        /// <summary>Connects as the lobby does (connect, ConnectToServer handshake, game creator) to the game of these settings.</summary>
        internal static GameCreationResult Join(IServer server, GameSettings settings, PlayerData me, out ConnectToServerResponse response, out ClientGameCreator creator)
        {
            // Each step waits on its Future for up to 400 frames with a 1 ms sleep, then asserts
            // the value before the next step starts. The steps therefore run strictly one after
            // another.
            Future<bool> connected = server.Connect();
            TestBoot.RunUntil(() => connected.HasValueBeenSet, 400, 1);
            Assert.True(connected.Value);
            // Waits for a ConnectToServerResponse packet in particular. The parsed response goes
            // back through the out parameter so callers such as ServerTests can check its fields.
            Future<Packet> handshake = server.SendPacketAndWaitForResponse(new ConnectToServer(10u), PacketType.ConnectToServerResponse);
            TestBoot.RunUntil(() => handshake.HasValueBeenSet, 400, 1);
            response = new ConnectToServerResponse(handshake.Value.GetBytes());
            Assert.True(response.IsConnectedToServer);

            // The creator gets the same server, player and settings used for the connection, and
            // ClientViewFactory supplies a view for each player in the game.
            creator = new ClientGameCreator(server, me, settings, new ClientViewFactory(me, server), -1);
            Future<GameCreationResult> created = creator.CreateGame();
            TestBoot.RunUntil(() => created.HasValueBeenSet, 400, 1);
            // Any error other than None fails the test here, so callers can use the result
            // directly.
            Assert.Equal(ServerError.None, created.Value.Error);
            return created.Value;
        }

        [Fact]
        public void MatchmakerPrefersFirstWaveGamesThenWidensInTheSecondWave()
        {
            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), MetaData.Instance.AllStadiums[0]);
            // Search data for the stale game. The fresh game uses the same values except 110 in
            // place of 100.
            var search = new MatchmakingData(100, 20, 10, 1, 2);
            DateTime now = DateTime.Now;
            // The stale game was created ten seconds before now and the fresh one at now. Their
            // settings are the same, so only age and the first search value differ.
            var stale = new MatchmakingGame("stale", settings, now.AddSeconds(-10), search);
            var fresh = new MatchmakingGame("fresh", settings, now, new MatchmakingData(110, 20, 10, 1, 2));
            var games = new List<MatchmakingGame> { stale, fresh };
            var matchMaker = new MatchMaker<MatchmakingGame>();

            // With both games and 102 the fresh one is chosen. With only the stale game and 135
            // the stale one is chosen. With both games and 175 nothing matches and the result is
            // null.
            Assert.Same(fresh, matchMaker.FindGameSessionForAvailableSessions(games, now.Ticks, 102));
            Assert.Same(stale, matchMaker.FindGameSessionForAvailableSessions(new List<MatchmakingGame> { stale }, now.Ticks, 135));
            Assert.Null(matchMaker.FindGameSessionForAvailableSessions(games, now.Ticks, 175));
        }

        /// <summary>
        /// A minimal matchmaking candidate: an ID plus the property dictionary MatchmakingConstants
        /// builds from the settings, creation time and search data.
        /// </summary>
        private class MatchmakingGame : IGameToMatchMake
        {
            public MatchmakingGame(string id, GameSettings settings, DateTime created, MatchmakingData search)
            {
                GameID = id;
                GameProperties = MatchmakingConstants.GetGameCreationProperties(settings, created, search);
            }

            public string GameID { get; }
            public Dictionary<string, string> GameProperties { get; }
        }

        /// <summary>
        /// The client's views as the game answers: the local player reports ready, picks its first
        /// bowler and sends a four for every round; each view's round ends when the server relays
        /// that player's score.
        /// </summary>
        private class ClientViewFactory : IPlayerViewFactory
        {
            private readonly PlayerData Me;
            private readonly IServer Server;

            public ClientViewFactory(PlayerData me, IServer server)
            {
                Me = me;
                Server = server;
            }

            public IPlayerView Create(PlayerData playerData)
            {
                // Only the view for the local PlayerData object sends packets. Every other player
                // gets a passive view that just waits for relayed scores.
                return new ClientPlayerView(playerData, Server, playerData == Me);
            }
        }

        private class ClientPlayerView : BasePlayerView
        {
            private readonly IServer Server;
            private readonly bool IsLocal;
            /// <summary>
            /// Relayed scores for this view's player, keyed by round number. The packet handler
            /// fills it and waitForRoundScore empties it.
            /// </summary>
            private readonly Dictionary<uint, RoundScore> RoundsToScores = new Dictionary<uint, RoundScore>();

            public ClientPlayerView(PlayerData playerData, IServer server, bool isLocal) : base(playerData)
            {
                Server = server;
                IsLocal = isLocal;
                // The handler stays subscribed for as long as the server lives. A score that
                // arrives before its round is asked for is kept until then.
                server.PacketManager.MessageReceived += message =>
                {
                    if (message.Packet.PacketID != (uint) PacketType.PlayerRoundScore) return;
                    var packet = new PlayerRoundScore(message.Packet.GetBytes());
                    // A second score for the same round overwrites the first.
                    if (packet.PlayerID == PlayerData.PlayerID) RoundsToScores[packet.RoundNumber] = packet.RoundScore;
                };
            }

            public override ConnectivityState Connectivity => ConnectivityState.OK;

            public override IEnumerator LoadGame()
            {
                // Only the local view reports ready, and LoadGame ends at once either way.
                if (IsLocal) Server.SendPacket(new ReadyForGame());
                yield break;
            }

            public override Transient SelectBowlers(uint currentOver)
            {
                // Sends the bowler chosen through the base view. The returned transient is already
                // deleted, so there is nothing to wait on.
                if (IsLocal) Server.SendPacket(new BowlerSelection(SelectedBowlerID, SelectedBowlerLevel));
                return Transient.DeletedTransient();
            }

            public override Transient StartOver(uint currentOver)
            {
                return Transient.DeletedTransient();
            }

            public override Transient StartRound(uint currentRound)
            {
                return Transient.DeletedTransient();
            }

            public override Future<RoundScore> RunRound(uint currentRound)
            {
                // The local view defers to the base RunRound. Remote views call the overload below
                // directly, with no bowler or delivery.
                return IsLocal ? base.RunRound(currentRound) : RunRound(null, null, currentRound);
            }

            protected override Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound)
            {
                // The local player always sends four runs with no wicket. That score then comes
                // back through the server like any other player's.
                if (IsLocal) Server.SendPacket(new PlayerRoundScore(PlayerData.PlayerID, currentRound, new RoundScore(4, false)));
                Future<RoundScore> futureScore = NewFuture<RoundScore>();
                // The future resolves on a later frame, once this round's score is in
                // RoundsToScores.
                NewCoroutine(() => waitForRoundScore(currentRound, futureScore));
                return futureScore;
            }

            private IEnumerator waitForRoundScore(uint currentRound, Future<RoundScore> futureScore)
            {
                // Polls once per frame. If the server never relays this round's score, the future
                // stays unset.
                while (!RoundsToScores.ContainsKey(currentRound))
                {
                    yield return null;
                }
                futureScore.SetValue(RoundsToScores[currentRound]);
                // Removing the entry leaves only rounds that have not yet been read.
                RoundsToScores.Remove(currentRound);
            }
        }
    }
}
