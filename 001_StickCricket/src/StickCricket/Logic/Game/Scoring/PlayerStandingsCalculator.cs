/*
 * Ranks players for scoring by pairing each entry of the players array with the score at the same
 * index, then sorting the pairs in descending order of a chosen key. The key can be the score for
 * the current over, the total score, or the turn a wicket was lost on, with the current-over score
 * used as a tie-break. Both arrays must line up index by index. Each method builds a new list and
 * a new result array, so the input arrays are not reordered.
 */
#region

using StickCricket.Logic.Game.Data;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace StickCricket.Logic.Game.Scoring {

    public static class PlayerStandingsCalculator {

        /// <summary>
        /// Returns the players ordered from highest to lowest ScoreForCurrentOver, so index 0 is
        /// the leader for the over.
        /// </summary>
        public static PlayerData[] OrderPlayersByScoresForCurrentOver(PlayerData[] players, PlayerScore[] scores) {
            // The pairing below reads scores[i] for each players[i], so arrays of different
            // lengths are rejected here rather than mismatched or overrun.
            if (players.Length != scores.Length) { 
                throw new ArgumentException("Players and scores must be same size!");
            }

            List<KeyValuePair<PlayerData, int>> scorePlayers = new List<KeyValuePair<PlayerData, int>>();
            for (int i = 0; i < players.Length; i++) {
                scorePlayers.Add(new KeyValuePair<PlayerData, int>(players[i], scores[i].ScoreForCurrentOver));
            }
            // LINQ's OrderByDescending is a stable sort, so players with equal scores keep their
            // order from the input array.
            return scorePlayers.OrderByDescending(kvp => kvp.Value).ToArray().Select(kvp => kvp.Key).ToArray();
        }

        public static PlayerData[] OrderPlayersByTotalScores(PlayerData[] players, PlayerScore[] scores) {
            if (players.Length != scores.Length) {
                throw new ArgumentException("Players and scores must be same size!");
            }

            List<KeyValuePair<PlayerData, int>> scorePlayers = new List<KeyValuePair<PlayerData, int>>();
            for (int i = 0; i < players.Length; i++) {
                scorePlayers.Add(new KeyValuePair<PlayerData, int>(players[i], scores[i].TotalScore));
            }
            return scorePlayers.OrderByDescending(kvp => kvp.Value).ToArray().Select(kvp => kvp.Key).ToArray();
        }

        /// <summary>
        /// Players who never lost a wicket come first, then those who lost one on a later turn. For
        /// example, A with no wicket, B out on turn 3 and C out on turn 1 have keys int.MaxValue, 3
        /// and 1, which gives the order A, B, C.
        /// </summary>
        public static PlayerData[] OrderPlayersByLostWickets(PlayerData[] players, PlayerScore[] scores) {
            if (players.Length != scores.Length) { 
                throw new ArgumentException("Players and scores must be same size!");
            }

            List<KeyValuePair<PlayerData, PlayerScore>> playerScorePairs = new List<KeyValuePair<PlayerData, PlayerScore>>();
            for (int i = 0; i < players.Length; i++) {
                playerScorePairs.Add(new KeyValuePair<PlayerData, PlayerScore>(players[i], scores[i]));
            }
            return playerScorePairs.OrderByDescending(kvp => orderPlayerScoreByWickets(kvp.Value)).ToArray().Select(kvp => kvp.Key).ToArray();
        }

        public static KeyValuePair<PlayerData, PlayerScore>[] OrderPlayersByLostWicketsThenByCurrentScoresForCurrentOver(PlayerData[] players, PlayerScore[] scores) {
            if (players.Length != scores.Length) { 
                throw new ArgumentException("Players and scores must be same size!");
            }

            List<KeyValuePair<PlayerData, PlayerScore>> playerScorePairs = new List<KeyValuePair<PlayerData, PlayerScore>>();
            for (int i = 0; i < players.Length; i++) {
                playerScorePairs.Add(new KeyValuePair<PlayerData, PlayerScore>(players[i], scores[i]));
            }
            // Unlike the other methods, this returns the pairs themselves. Players with the same
            // wicket key are then ranked by their current-over score, highest first.
            return playerScorePairs.OrderByDescending(kvp => orderPlayerScoreByWickets(kvp.Value)).ThenByDescending(kvp => kvp.Value.ScoreForCurrentOver).ToArray();
        }

        /// <summary>
        /// The wicket sort key: the turn the wicket fell on, or int.MaxValue when no wicket was
        /// lost, so survivors outrank everyone under a descending sort.
        /// </summary>
        private static int orderPlayerScoreByWickets(PlayerScore playerScore) {
            return playerScore.HasLostWicket() ? playerScore.GetTurnPlayerLostWicketOn() : int.MaxValue;
        }
    }
}
