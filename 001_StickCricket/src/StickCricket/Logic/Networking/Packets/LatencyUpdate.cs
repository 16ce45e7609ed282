/*
 * Sends a player's connectivity state, pairing the player ID with a ConnectivityState value.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class LatencyUpdate : StickCricketPacket
    {
        public readonly string PlayerID;
        public readonly ConnectivityState Connectivity;


        public LatencyUpdate(string playerID, ConnectivityState connectivity) : base(PacketType.LatencyUpdate)
        {
            PlayerID = playerID;
            Connectivity = connectivity;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(PlayerID);
            // The enum is narrowed to ushort for the wire and cast back from GetUShort, so both
            // sides must use the same width.
            payloadWriter.Put((ushort) Connectivity);
            Payload = payloadWriter.GetPayload();
        }

        public LatencyUpdate(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            PlayerID = payloadReader.GetString();
            Connectivity = (ConnectivityState) payloadReader.GetUShort();
        }

    }
}
