/*
 * Records the runs scored on each turn of one over, with a running total and the most recently set
 * turn. Scores are serialised as the turn count, then each score, then the last turn index.
 * FromBytes checks the count and the index before it rebuilds the object, and the total is
 * recalculated rather than read from the payload.
 */
using System;
using StickCricket.Logic.Generated.Game.Data;
using Tech.General;
using Tech.Networking;

namespace StickCricket.Logic.Game.Data
{
    public class OverScoreData
    {
        public OverScoreData(int numberOfTurns)
        {
            TurnScores = new int[numberOfTurns];
            for (int i = 0; i < TurnScores.Length; i++)
            {
                TurnScores[i] = 0;
            }
            // -1 means no score has been set yet, which LastScore treats as an error case.
            this._lastTurnIndex = -1;
            TotalScoreForOver = 0;
        }

        private OverScoreData(int[] turnScores, int lastTurnIndex)
        {
            this.TurnScores = turnScores;
            this._lastTurnIndex = lastTurnIndex;
            // The total is summed from the stored turns, so it always matches the array for data
            // read from bytes.
            TotalScoreForOver = 0;
            for (int i = 0; i < TurnScores.Length; i++)
            {
                TotalScoreForOver += TurnScores[i];
            }
        }

        /// <summary>
        /// Goes up by one on every SetScoreForTurnIndex call. It points at the turn just set only
        /// while turns are filled in order from index 0.
        /// </summary>
        private int _lastTurnIndex;

        private readonly int[] TurnScores;

        public int LastScore
        {
            get
            {
                if(_lastTurnIndex > -1)
                {
                    return TurnScores[_lastTurnIndex];
                }
                // Reading before any score is set logs an error and returns 0 instead of throwing.
                Log.Error("You cannot request last score before a score has been set.");
                return 0;
            }
        }

        public int TotalScoreForOver { get; private set; }
        
        public void SetScoreForTurnIndex(int turnIndex, int score)
        {
            TurnScores[turnIndex] = score;
            // The score is added to the running total, not swapped for what was there. For
            // example, setting turn 0 to 4 and then to 6 makes the total 10.
            TotalScoreForOver += score;
            _lastTurnIndex++;
        }

        public int[] GetScoresForEachTurn(){
            // Returns the stored array itself. Changing it changes the turn scores without
            // updating TotalScoreForOver.
            return TurnScores;
        }
        
        public byte[] ToBytes(){
            PayloadWriter writer = new PayloadWriter();
            writer.Put(TurnScores.Length);
            for (int i = 0; i < TurnScores.Length; i++){
                
                writer.Put(TurnScores[i]);
            }
            writer.Put(_lastTurnIndex);
            return writer.GetPayload();
        }

        public static OverScoreData FromBytes(byte[] bytes){
            PayloadReader reader = new PayloadReader(bytes);
            int length = reader.GetInt();
            // The count is capped by the payload size, so a damaged count cannot allocate an array
            // larger than the input.
            if (length < 0 || length > bytes.Length)
            {
                throw new ArgumentException("Invalid turn count in over score payload.", nameof(bytes));
            }
            int[] turnScores = new int[length];
            for (int i = 0; i < turnScores.Length; i++){
                turnScores[i] = reader.GetInt();
            }

            int lastTurnIndex = reader.GetInt();
            // Range -1 to count minus one: -1 for an over with no scores yet, otherwise an index
            // inside the array.
            if (lastTurnIndex < -1 || lastTurnIndex >= turnScores.Length)
            {
                throw new ArgumentException("Invalid last turn index in over score payload.", nameof(bytes));
            }
            return new OverScoreData(turnScores, lastTurnIndex);
        }      
    }
}
