/*
 * Reports one player's score for a given round: player ID, round number and a RoundScore
 * serialized by its own ToBytes.
 */
using StickCricket.Logic.Game.Scoring;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class PlayerRoundScore : StickCricketPacket
    {
        public readonly string PlayerID;
        public readonly uint RoundNumber;
        public readonly RoundScore RoundScore;
        public PlayerRoundScore(string playerID,
            uint roundNumber, RoundScore roundScore) : base(PacketType.PlayerRoundScore)
        {
            PlayerID = playerID;
            RoundNumber = roundNumber;
            RoundScore = roundScore;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(PlayerID);
            payloadWriter.Put(RoundNumber);
            // The score goes in as a byte array after the ID and round number and is read back
            // last through GetByteArray and FromBytes.
            payloadWriter.PutArray(RoundScore.ToBytes());
            Payload = payloadWriter.GetPayload();
        }

        public PlayerRoundScore(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            PlayerID = payloadReader.GetString();
            RoundNumber = payloadReader.GetUInt();
            RoundScore = RoundScore.FromBytes(payloadReader.GetByteArray());
        }

        /// <summary>
        /// Lists this packet's fields first, then appends the base description on a new line.
        /// </summary>
        public override string ToString()
        {
            string toString = $"[PlayerRoundScore => PlayerID: {PlayerID}, RoundNumber: {RoundNumber}, RoundScore: {RoundScore}";
            toString += "\n" + base.ToString();
            return toString;
        }
    }
}
