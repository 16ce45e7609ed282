/*
 * Records one player's round scores, split by over, together with a running total across the whole
 * game. Scores are written in order: AddRoundScore fills the next round slot of the current over.
 * AdvanceOver opens a new, empty over and restarts the round count. Over numbers passed in from
 * outside are 1-based and are stored at zero-based keys.
 */
using System;
using System.Collections.Generic;
using Tech.General;

namespace StickCricket.Logic.Game.Scoring
{
    public class PlayerScore
    {
        public readonly int PlayerIndex;
        
        private int _nextOverIndex;
        private int _nextRoundIndex;
        private readonly int NumberOfRounds;
        /// <summary>
        /// The keys are zero-based over indices. The public lookups take 1-based over numbers and
        /// subtract one.
        /// </summary>
        public readonly Dictionary<int, RoundScore[]> AllScoresForOvers = new Dictionary<int, RoundScore[]>();
        
        public PlayerScore(int playerIndex, int numberOfRounds)
        {
            PlayerIndex = playerIndex;
            NumberOfRounds = numberOfRounds;
            initialiseRoundScoresForNextOver();
        }

        public RoundScore LastRoundScore
        {
            // This requires at least one round recorded in the current over; otherwise the index
            // is -1.
            get { return AllScoresForOvers[_nextOverIndex][_nextRoundIndex - 1]; }
        }

        /// <summary>
        /// The total accumulates across every over and is never reduced by AdvanceOver. A
        /// head-to-head wicket (-5) lowers it.
        /// </summary>
        public int TotalScore { get; private set; }

        public int ScoreForCurrentOver
        {
            get
            {
                // _nextOverIndex is zero-based, and GetScoreForOver expects a 1-based number,
                // hence the + 1.
                return GetScoreForOver((_nextOverIndex) + 1);
            }
        }
        public int LastRoundHasScoreFor
        {
            get { return _nextRoundIndex; }
        }

        public void AdvanceOver()
        {
            _nextOverIndex++;
            _nextRoundIndex = 0;
            initialiseRoundScoresForNextOver();
        }

        public void AddRoundScore(RoundScore roundScore)
        {
            // Each over holds exactly NumberOfRounds scores. A further add throws until
            // AdvanceOver opens the next over.
            if (LastRoundHasScoreFor == AllScoresForOvers[_nextOverIndex].Length)
            {
                throw new InvalidOperationException("You cannot add a score as this player has already registered scores for every turn. The Scores need to be reset for a new over.");
            }
            
            AllScoresForOvers[_nextOverIndex][_nextRoundIndex] = roundScore;
            _nextRoundIndex++;
            TotalScore += roundScore.Score;
        }

        public bool HasLostWicket()
        {
            // Only the most recently recorded round of the current over is checked. With no rounds
            // recorded, the result is false.
            if (_nextRoundIndex > 0)
            {
                if (LastRoundScore.HasLostWicket)
                {
                    return true;
                }
            }

            return false;
        }

        public int GetTurnPlayerLostWicketOn()
        {
            if (HasLostWicket())
            {
                // The round count doubles as the 1-based turn of the wicket. A wicket on the third
                // round gives 3.
                return LastRoundHasScoreFor;
            }

            return -1;
        }

        public RoundScore[] GetRoundScoresForOver(int overNumber)
        {
            int index = overNumber - 1;
            return AllScoresForOvers[index];
        }
        
        public int GetScoreForOver(int overNumber)
        {
            Log.Info("Get score for over " + overNumber);
            RoundScore[] overScore = GetRoundScoresForOver(overNumber);
            int score = 0;
            for (int i = 0; i < overScore.Length; i++)
            {
                score += overScore[i].Score;
            }

            return score;
        }

        private void initialiseRoundScoresForNextOver()
        {
            // A fresh array is created under the new over index; the arrays of earlier overs stay
            // in the dictionary.
            AllScoresForOvers[_nextOverIndex] = new RoundScore[NumberOfRounds];
        }
    }
}
