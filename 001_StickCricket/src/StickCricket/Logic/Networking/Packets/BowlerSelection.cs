/*
 * Carries the chosen bowler's ID and level: the first constructor writes them as uint then int,
 * and the byte constructor reads them back in that same order.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class BowlerSelection : StickCricketPacket
    {
        public readonly uint SelectedBowlerID;
        public readonly int SelectedBowlerLevel;

        public BowlerSelection(uint selectedBowlerID, int selectedBowlerLevel) : base(PacketType.BowlerSelection)
        {
            SelectedBowlerID = selectedBowlerID;
            SelectedBowlerLevel = selectedBowlerLevel;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(SelectedBowlerID);
            payloadWriter.Put(SelectedBowlerLevel);
            Payload = payloadWriter.GetPayload();
        }

        public BowlerSelection(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            // Reads must follow the write order; swapping them would misread both fields.
            SelectedBowlerID = payloadReader.GetUInt();
            SelectedBowlerLevel = payloadReader.GetInt();
        }
    }
}
