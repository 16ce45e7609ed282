/*
 * Holds results at the end of a round and at the end of an over. EndOfOverData serialises the over
 * number and then the eliminated players as a uint array, and FromBytes reads them back in that
 * same order. EndOfRoundData has no serialisation in this file.
 */
using StickCricket.Logic.Generated.Game.Data;
using Tech.General;
using Tech.Networking;

namespace StickCricket.Logic.Game.Data
{
    public class EndOfRoundData
    {
        public readonly uint RoundNumber;

        public readonly Scoring.PlayerStandingsData[] Standings;

        /// <summary>
        /// Presumably parallel to Standings, although nothing here checks that the two arrays have
        /// the same length.
        /// </summary>
        public readonly Scoring.PlayerScore[] ScoresForStandings;

        public EndOfRoundData(uint roundNumber, Scoring.PlayerStandingsData[] standings, Scoring.PlayerScore[] scoresForStandings)
        {
            this.RoundNumber = roundNumber;
            this.Standings = standings;
            this.ScoresForStandings = scoresForStandings;
        }
    }
    
    public class EndOfOverData
    {
        public readonly uint OverNumber;

        public readonly uint[] EliminatedPlayerIndicies;

        public EndOfOverData(uint overNumber, uint[] eliminatedPlayerIDs)
        {
            this.OverNumber = overNumber;
            this.EliminatedPlayerIndicies = eliminatedPlayerIDs;
        }

        public byte[] ToBytes()
        {
            PayloadWriter writer = new PayloadWriter();
            writer.Put(OverNumber);
            // The order written here must match the read order in FromBytes.
            writer.PutArray(EliminatedPlayerIndicies);            
            return writer.GetPayload();
        }

        public static EndOfOverData FromBytes(byte[] bytes)
        {
            PayloadReader reader = new PayloadReader(bytes);
            uint overNumber = reader.GetUInt();
            uint[] eliminatedPlayerIDs = reader.GetUIntArray();
            return new EndOfOverData(overNumber, eliminatedPlayerIDs);
        }

    }
}
