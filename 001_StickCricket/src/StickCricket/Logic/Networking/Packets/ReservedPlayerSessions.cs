/*
 * Carries a game session ID together with the player session IDs reserved for it, written as a
 * string followed by a string array and read back in that order.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class ReservedPlayerSessions : StickCricketPacket
    {
        public readonly string GameSessionID;
        public readonly string[] ReservedPlayerSessionIDs;

        public ReservedPlayerSessions(string gameSessionID, string[] reservedPlayerSessionIDs) : base(PacketType.ReservedPlayerSessions)
        {
            GameSessionID = gameSessionID;
            ReservedPlayerSessionIDs = reservedPlayerSessionIDs;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(GameSessionID);
            // The whole ID array is written in one call and restored with GetStringArray.
            payloadWriter.PutArray(ReservedPlayerSessionIDs);
            Payload = payloadWriter.GetPayload();
        }

        public ReservedPlayerSessions(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            GameSessionID = payloadReader.GetString();
            ReservedPlayerSessionIDs = payloadReader.GetStringArray();
        }
    }
}
