/*
 * Base for server-side player views. It holds the player's server data, the game messenger, a
 * logger and a connectivity calculator. The constructor starts a one-second timer that sends the
 * player's connectivity to all players and then re-arms itself, so the update repeats. Subclasses
 * set the readiness and bowler flags through protected setters. The bowler-selection, over and
 * round steps return a transient that is already deleted, so on the server they add no wait.
 */
using Tech.Flow;
using Tech.General;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;

namespace StickCricket.Logic.Game.Server.PlayerViews
{
    public abstract class ServerPlayerView : BasePlayerView
    {
        public readonly ServerPlayerData ServerPlayerData;
        protected readonly GameMessenger GameMessenger;
        /// <summary>
        /// Subclasses feed it latency samples or a disconnect, and Connectivity reads its result.
        /// </summary>
        protected readonly ConnectivityCalculator ConnectivityCalculator = new ConnectivityCalculator();
        protected readonly ILogger Logger;

        private const int TimeToRelayConnectivityInfoInMilliSeconds = 1000;

        public ServerPlayerView(ServerPlayerData data, GameMessenger gameMessenger, ILogger serverLogger) : base(data.PlayerData)
        {
            ServerPlayerData = data;
            GameMessenger = gameMessenger;
            Logger = serverLogger;
            scheduleLatencyUpdate();
        }

        public override ConnectivityState Connectivity => ConnectivityCalculator.Connectivity;
        
        public bool IsReadyForGame { get; protected set; }
        public bool HasSelectedBowler { get; protected set; }
        public bool IsReadyForNextOver { get; protected set; }
        public bool IsReadyForNextTurn { get; protected set; }

        /// <summary>
        /// A transient that is already deleted lets the caller continue at once.
        /// </summary>
        public override Transient SelectBowlers(uint currentOver)
        {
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

        /// <summary>
        /// Each timer fires once, and onLatencyTimerElapsed schedules the next, which gives a
        /// repeating one-second update.
        /// </summary>
        private void scheduleLatencyUpdate()
        {
            NewTimerInMilliSeconds(TimeToRelayConnectivityInfoInMilliSeconds).Elapsed += timer =>
            {
                onLatencyTimerElapsed();
            };
        }

        private void onLatencyTimerElapsed()
        {
            // Sent to all players, including the player it describes.
            var latencyUpdate = new LatencyUpdate(PlayerData.PlayerID, Connectivity);
            GameMessenger.SendPacketToAllPlayers(latencyUpdate);
            scheduleLatencyUpdate();
        }
    }
}
