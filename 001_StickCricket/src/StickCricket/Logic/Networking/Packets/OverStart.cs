/*
 * Announces the start of an over by number, sent as a single uint that the value constructor
 * writes and the byte constructor reads back.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class OverStart : StickCricketPacket
    {
        public readonly uint OverNumber;


        public OverStart(uint overNumber) : base(PacketType.OverStart)
        {
            OverNumber = overNumber;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(OverNumber);
            Payload = payloadWriter.GetPayload();
        }

        public OverStart(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            OverNumber = payloadReader.GetUInt();
        }
    }
}
