/*
 * Keeps one OverScoreData per round, each sized for the given number of turns. They are serialised
 * as a count followed by each over's bytes, which FromBytes reads back through the private
 * constructor.
 */
using Tech.Networking;

namespace StickCricket.Logic.Game.Data
{
    public class PlayerScoreData
    {
        public readonly OverScoreData[] OverScores;

        public PlayerScoreData(int numberOfRounds, int numberOfTurnsPerRound)
        {
            OverScores = new OverScoreData[numberOfRounds];
            for (int i = 0; i < OverScores.Length; i++)
            {
                OverScores[i] = new OverScoreData(numberOfTurnsPerRound);
            }
        }

        private PlayerScoreData(OverScoreData[] overScores)
        {
            OverScores = overScores;
        }

        /// <summary>
        /// The index is zero-based; an index outside 0 to OverScores.Length - 1 throws from the
        /// array access.
        /// </summary>
        public OverScoreData GetOverScoreDataForOverIndex(int overIndex)
        {
            return OverScores[overIndex];
        }

        public byte[] ToBytes()
        {
            PayloadWriter payloadWriter = new PayloadWriter();
            // The count goes first so FromBytes knows how many over byte arrays follow.
            payloadWriter.Put(OverScores.Length);
            for (int i = 0; i < OverScores.Length; i++)
            {
                payloadWriter.PutArray(OverScores[i].ToBytes());
            }

            return payloadWriter.GetPayload();
        }

        public static PlayerScoreData FromBytes(byte[] bytes)
        {
            PayloadReader payloadReader = new PayloadReader(bytes);

            int overCount = payloadReader.GetInt();
            OverScoreData[] overScores = new OverScoreData[overCount];
            for (int i = 0; i < overCount; i++)
            {
                overScores[i] = OverScoreData.FromBytes(payloadReader.GetByteArray());
            }

            return new PlayerScoreData(overScores);
        }
    }
}
