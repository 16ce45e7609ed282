/*
 * Wraps end-of-over data; the payload is exactly EndOfOverData's own bytes with no extra fields,
 * so decoding hands the whole payload to FromBytes.
 */
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Networking.Packets
{
    public class OverResults: StickCricketPacket
    {
        public readonly EndOfOverData EndOfOverData;

        public OverResults(EndOfOverData endOfOverData): base(PacketType.OverResults)
        {
            EndOfOverData = endOfOverData;
            Payload = EndOfOverData.ToBytes();
        }

        public OverResults(byte[] bytes) : base(bytes)
        {
            EndOfOverData = EndOfOverData.FromBytes(Payload);
        }
    }
}
