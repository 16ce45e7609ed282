/*
 * Announces the start of a round by number; the single uint payload is written by the value
 * constructor and read back by the byte constructor.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class RoundStart : StickCricketPacket
    {
        public readonly uint RoundNumber;

        public RoundStart(uint roundNumber) : base(PacketType.RoundStart)
        {
            RoundNumber = roundNumber;
            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(RoundNumber);
            Payload = payloadWriter.GetPayload();
        }

        public RoundStart(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            RoundNumber = payloadReader.GetUInt();
        }

    }
}
