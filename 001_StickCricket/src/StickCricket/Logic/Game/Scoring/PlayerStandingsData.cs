/*
 * Holds one player's standing as a plain value: last over played, the over and turn they were
 * eliminated in, score, per-round scores and position.
 */
#region

using StickCricket.Logic.Game.Data;

#endregion

namespace StickCricket.Logic.Game.Scoring {
    public struct PlayerStandingsData {

        public PlayerData Player;
        public int LastOverPlayed;
        public int OverPlayerEliminatedIn;
        public int TurnPlayerEliminatedIn;
        public int Score;
        public RoundScore[] RoundScores;
        public int Position;

        public PlayerStandingsData(PlayerData player, int lastOverPlayed, int overEliminatedIn, int turnPlayerEliminatedIn, int score, RoundScore[] roundScores, int position) {
            Player = player;
            this.LastOverPlayed = lastOverPlayed;
            this.OverPlayerEliminatedIn = overEliminatedIn;
            this.TurnPlayerEliminatedIn = turnPlayerEliminatedIn;
            this.Score = score;
            this.RoundScores = roundScores;
            this.Position = position; 
        }

        /// <summary>
        /// -1 in OverPlayerEliminatedIn marks a player still in the game; any other value,
        /// including 0, counts as eliminated.
        /// </summary>
        public bool IsEliminated {
            get {
                return OverPlayerEliminatedIn != -1;
            }
        }
    }
}
