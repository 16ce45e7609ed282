/*
 * Server-side view of a human player connected over the network. It turns that client's packets
 * into readiness flags, bowler choices and per-round scores, and relays ball strikes, state
 * changes and final scores to the other players. The constructor subscribes to player-state,
 * packet, disconnect and latency events, and the Deleted handler removes all four. RunRound starts
 * a coroutine that polls a round-to-score dictionary, which onPacketReceived fills. If the player
 * disconnects, or 20 seconds pass outside the tutorial, a default score is used instead, and after
 * a timeout the client is also disconnected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.General;
using Tech.Networking;

namespace StickCricket.Logic.Game.Server.PlayerViews
{
    internal class NetworkedPlayerView : ServerPlayerView
    {
        /// <summary>
        /// Its Type decides whether a round can time out.
        /// </summary>
        private readonly GameMode GameMode;
        /// <summary>
        /// Built from the mode type and used only to make default scores.
        /// </summary>
        private readonly IScoreGenerator ScoreGenerator;
        /// <summary>
        /// Round timeout of 20 seconds; the timer is never started in tutorial mode.
        /// </summary>
        private const int TimeOutTimeInMilliSeconds = 20000;
        /// <summary>
        /// Scores keyed by round number, written by onPacketReceived or by the disconnect and
        /// timeout path. An entry lives only until waitForPlayerScore publishes it and removes it;
        /// a second packet for an unpublished round overwrites the first.
        /// </summary>
        private readonly Dictionary<uint, RoundScore> RoundsToScores = new Dictionary<uint, RoundScore>();

        public NetworkedPlayerView(GameMode gameMode, ServerPlayerData data, GameMessenger gameMessenger,
            ILogger serverLogger, ModeType modeType) : base(data, gameMessenger, serverLogger)
        {
            GameMode = gameMode;
            ScoreGenerator = ScoreGeneratorFactory.Create(modeType);
            // These flags start false and are set only when the matching packets arrive in
            // onPacketReceived.
            HasSelectedBowler = false;
            IsReadyForGame = false;
            IsReadyForNextOver = false;
            IsReadyForNextTurn = false;

            data.PlayerData.StateChanged += notifyOtherPlayersOfPlayerStateChange;
            gameMessenger.PacketReceivedFromPlayer += onPacketReceived;
            gameMessenger.PacketManager.ClientDisconnected += onClientDisconnected;
            gameMessenger.PacketManager.ClientLatencyUpdate += onNetworkLatencyUpdate;

            // Unsubscribing on deletion stops the shared messenger and player data from calling
            // back into a view that is no longer in the game.
            Deleted += t =>
            {
                gameMessenger.PacketManager.ClientLatencyUpdate -= onNetworkLatencyUpdate;
                gameMessenger.PacketManager.ClientDisconnected -= onClientDisconnected;
                gameMessenger.PacketReceivedFromPlayer -= onPacketReceived;
                data.PlayerData.StateChanged -= notifyOtherPlayersOfPlayerStateChange;
            };
        }

        /// <summary>
        /// Clears the bowler and readiness flags, so the client must send fresh BowlerSelection and
        /// Ready packets before they read true again. The returned future completes once
        /// waitForPlayerScore settles this round's score.
        /// </summary>
        protected override Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound)
        {
            HasSelectedBowler = false;
            IsReadyForNextTurn = false;
            IsReadyForNextOver = false;

            var futureScore = new Future<RoundScore>();
            NewCoroutine(() => waitForPlayerScore(currentRound, delivery, futureScore));
            return futureScore;
        }

        public override IEnumerator LoadGame()
        {
            yield break;
        }

        public void DisconnectPlayer()
        {
            GameMessenger.PacketManager.DisconnectPeer(ServerPlayerData.IPEndPoint);
        }

        public override string ToString()
        {
            return $"{PlayerData.PlayerName}, {PlayerData.PlayerType}";
        }

        /// <summary>
        /// Waits one frame at a time until a score exists for currentRound. Disconnection is
        /// checked before timeout, so a player who has already left gets the default score and is
        /// not disconnected again. The score is then sent to every player, including this player's
        /// own client, and removed from the dictionary.
        /// </summary>
        private IEnumerator waitForPlayerScore(uint currentRound, BowlingAction delivery, Future<RoundScore> futureScore)
        {
            Log.Info($"Wait for player: {PlayerData.PlayerID}");

            var hasTimedOut = false;

            // Tutorial rounds never time out, so the loop waits until the player sends a score or
            // disconnects.
            if (GameMode.Type != ModeType.Tutorial)
            {
                NewTimerInMilliSeconds(TimeOutTimeInMilliSeconds).Elapsed += timer =>
                {
                    hasTimedOut = true;
                };
            }

            while (!RoundsToScores.ContainsKey(currentRound))
            {
                // The loop test runs before the first yield, so a score that arrived before
                // RunRound was called skips the wait entirely.
                yield return null;
                if (PlayerData.PlayerState == PlayerState.Disconnected)
                {
                    Log.Info($"Player: {PlayerData.PlayerID} out of game");

                    RoundsToScores[currentRound] = getDefaultScore(delivery);
                }
                else if (hasTimedOut)
                {
                    Log.Info($"Player: {PlayerData.PlayerID} has timed out. Give default score.", false);

                    RoundsToScores[currentRound] = getDefaultScore(delivery);
                }
            }

            Log.Info($"Set score for player: {PlayerData.PlayerID}");

            var score = RoundsToScores[currentRound];
            futureScore.SetValue(score);

            var packet = new PlayerRoundScore(PlayerData.PlayerID, currentRound, score);
            Logger.Info($"Send PlayerRoundScore packet: {packet}");
            GameMessenger.SendPacketToAllPlayers(packet);

            // Removing the entry stops the dictionary from growing from round to round.
            RoundsToScores.Remove(currentRound);
            
            // The disconnect comes after the broadcast, so the other players still receive this
            // round's result.
            if (hasTimedOut)
            {
                DisconnectPlayer();
            }
        }

        /// <summary>
        /// Score for a player who did not answer. If the delivery dismisses a batter who leaves the
        /// ball, the result is a wicket; otherwise it is a zero. In both cases the mode's score
        /// generator picks the actual value.
        /// </summary>
        private RoundScore getDefaultScore(BowlingAction delivery)
        {
            var isLeaveShotDismissal = delivery.LeaveShotDismissal;
            var scoreType = isLeaveShotDismissal ? ScoreType.Wicket : ScoreType.Zero;
            return new RoundScore(ScoreGenerator.GenerateScore(scoreType), isLeaveShotDismissal);
        }

        /// <summary>
        /// Only packets from this view's own player are handled, and only while that player is
        /// InGame; all other packets are ignored. A score is stored under the round number the
        /// client sent, not under the round currently running.
        /// </summary>
        private void onPacketReceived(PlayerData playerData, Packet packet)
        {
            if (PlayerData == playerData &&  PlayerData.PlayerState == PlayerState.InGame)
            {
                if (packet.PacketID == (ushort) PacketType.PlayerRoundScore)
                {
                    var roundScore = new PlayerRoundScore(packet.GetBytes());
                    
                    var debugInfo = $"Player ID: {playerData.PlayerID}, Name: {playerData.PlayerName}, Score: {roundScore.RoundScore}, Round: {roundScore.RoundNumber}";
                    Logger.Info(debugInfo);
                    RoundsToScores[roundScore.RoundNumber] = roundScore.RoundScore;
                }
                else if (packet.PacketID == (ushort) PacketType.PlayerBallStrike)
                {
                    // The strike is parsed and forwarded to every player except the sender.
                    var ballStrike = new PlayerBallStrike(packet.GetBytes());
                    GameMessenger.SendPacketToOtherPlayers(ServerPlayerData, ballStrike);
                }
                else if (packet.PacketID == (ushort) PacketType.ReadyForGame)
                {
                    Logger.Info($"{playerData.PlayerName} Ready for Game");
                    IsReadyForGame = true;
                }
                else if (packet.PacketID == (ushort) PacketType.ReadyForOver)
                {
                    Logger.Info($"{playerData.PlayerName} Ready for Over");
                    IsReadyForNextOver = true;
                }
                else if (packet.PacketID == (ushort) PacketType.ReadyForRound)
                {
                    Logger.Info($"{playerData.PlayerName} Ready for Turn");
                    IsReadyForNextTurn = true;
                }
                else if (packet.PacketID == (ushort) PacketType.BowlerSelection)
                {
                    Logger.Info($"{playerData.PlayerName} Selected Bowler");
                    var bowlerSelection = new Networking.Packets.BowlerSelection(packet.GetBytes());
                    SelectedBowlerID = bowlerSelection.SelectedBowlerID;
                    SelectedBowlerLevel = bowlerSelection.SelectedBowlerLevel;
                    HasSelectedBowler = true;
                }
            }
        }

        /// <summary>
        /// The packet manager reports disconnects for every client, so the endpoint comparison
        /// picks out this player's. The Disconnected state is what makes waitForPlayerScore fall
        /// back to the default score.
        /// </summary>
        private void onClientDisconnected(IPEndPoint ipEndPoint)
        {
            if (ServerPlayerData.IPEndPoint.Equals(ipEndPoint))
            {
                Log.Info($"Client Disconnected: {ServerPlayerData.PlayerData.PlayerName}");
                ServerPlayerData.PlayerData.PlayerState = PlayerState.Disconnected;
                ConnectivityCalculator.SetDisconnected();
            }
        }

        /// <summary>
        /// Sends the state held in PlayerData to everyone except this player.
        /// </summary>
        private void notifyOtherPlayersOfPlayerStateChange(PlayerState newState)
        {
            Log.Info($"Notify other players of state change for player: {PlayerData.PlayerID}");
            var packet = new PlayerStateChange(PlayerData.PlayerID, PlayerData.PlayerState);
            GameMessenger.SendPacketToOtherPlayers(ServerPlayerData, packet);
        }

        /// <summary>
        /// Only samples for this player's endpoint reach the calculator whose result the base class
        /// broadcasts every second.
        /// </summary>
        private void onNetworkLatencyUpdate(IPEndPoint ipEndPoint, int latencyInMilliSeconds)
        {
            if (ServerPlayerData.IPEndPoint.Equals(ipEndPoint))
            {
                ConnectivityCalculator.RegisterLatency(latencyInMilliSeconds);
            }
        }
    }
}
