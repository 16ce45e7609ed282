/*
 * Declares one player's side of a match: their own selected bowler and level, the opponent's
 * current bowler and delivery, past bowler IDs for both sides, and connectivity. Per-over and
 * per-round steps return a Transient, and running a round returns a Future score.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Networking;

using System.Collections;
using System.Collections.Generic;

using Tech.Flow;

namespace StickCricket.Logic.Game.PlayerView
{
    public interface IPlayerView
    {
        public uint SelectedBowlerID { get; set; }
        public int SelectedBowlerLevel { get; set; }
        public Bowler SelectedBowler { get; }
        public PlayerData PlayerData { get; }
        public ConnectivityState Connectivity { get; }
        public uint CurrentOpponentBowlerID { get; set; }
        public int CurrentOpponentBowlerLevel { get; set; }
        public Bowler CurrentOpponentBowler { get; }
        public BowlingAction CurrentOpponentDelivery { get; }
        public List<uint> PreviousBowlerIDs { get; }
        public List<uint> PreviousOpponentBowlerIDs { get; }
        /// <summary>
        /// Registers this view as a dependant of the given Transient.
        /// </summary>
        public void AddAsDependant(Transient parent);
        public void Pause();
        public void Resume();
        public IEnumerator LoadGame();
        public Transient SelectBowlers(uint currentOver);
        public Transient StartOver(uint currentOver);
        public Transient StartRound(uint currentRound);
        /// <summary>
        /// Receives the bowler ID, the level and the full array of deliveries for a round in one
        /// call.
        /// </summary>
        public void SetBowlingDataForRound(uint bowlerID, int bowlerLevel, BowlingAction[] deliveries);
        /// <summary>
        /// Takes the round number and returns a Future that resolves to that round's score.
        /// </summary>
        public Future<RoundScore> RunRound(uint currentRound);
    }
}
