/*
 * Signals readiness for a given over, carrying only the over number as a uint that the byte
 * constructor reads back from the payload.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class ReadyForOver : StickCricketPacket
    {
        public readonly uint OverNumber;

        public ReadyForOver(uint overNumber) : base(PacketType.ReadyForOver)
        {
            OverNumber = overNumber;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(OverNumber);
            Payload = payloadWriter.GetPayload();
        }

        public ReadyForOver(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            OverNumber = payloadReader.GetUInt();
        }
    }
}
