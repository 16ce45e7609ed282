/*
 * Signals readiness for a given round, carrying only the round number as a uint that the byte
 * constructor reads back from the payload.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class ReadyForRound : StickCricketPacket
    {
        public readonly uint RoundNumber;

        public ReadyForRound(uint roundNumber) : base(PacketType.ReadyForRound)
        {
            RoundNumber = roundNumber;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(RoundNumber);
            Payload = payloadWriter.GetPayload();
        }

        public ReadyForRound(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            RoundNumber = payloadReader.GetUInt();
        }
    }
}
