/*
 * Sends a bowler's ID, level and chosen deliveries as a packet. Deliveries travel as their numeric
 * IDs and are turned back into BowlingAction objects on receipt by indexing
 * AllBowlingActions.BowlingActions, so sender and receiver must share the same table order.
 */
using System;
using System.Linq;
using Tech.Networking;

using StickCricket.Logic.Generated.Game.Data;
using _BowlingAction_  = StickCricket.Logic.Game.Data.BowlingAction;

namespace StickCricket.Logic.Networking.Packets
{
    public class BowlerDeliveryData : StickCricketPacket
    {
        public readonly uint BowlerID;
        public readonly int BowlerLevel;
        public readonly _BowlingAction_[] SelectedDeliveries;

        public BowlerDeliveryData(uint bowlerID, int bowlerLevel, _BowlingAction_[] selectedDeliveries) : base(PacketType.BowlerDeliveryData)
        {
            BowlerID = bowlerID;
            BowlerLevel = bowlerLevel;
            SelectedDeliveries = selectedDeliveries;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(BowlerID);
            payloadWriter.Put(BowlerLevel);

            // Each delivery is reduced to its ID; the receiver reads these back with GetIntArray.
            var bytes = SelectedDeliveries.Select(delivery => delivery.ID).ToArray();
            payloadWriter.PutArray(bytes);
            Payload = payloadWriter.GetPayload();
        }

        public BowlerDeliveryData(byte[] bytes) : base(bytes)
        {
            // Reads follow the write order: bowler ID as uint, level as int, then the ID array.
            var payloadReader = new PayloadReader(Payload);
            BowlerID = payloadReader.GetUInt();
            BowlerLevel = payloadReader.GetInt();

            var deliveryIDs = payloadReader.GetIntArray();
            SelectedDeliveries = new _BowlingAction_[deliveryIDs.Length];
            for (var i = 0; i < SelectedDeliveries.Length; i++)
            {
                var id = deliveryIDs[i];
                // The ID is used directly as a list index, so anything outside 0..Count-1 is
                // rejected; with 10 actions, ID 10 or -1 throws.
                if (id < 0 || id >= AllBowlingActions.BowlingActions.Count)
                {
                    throw new InvalidOperationException("Unknown delivery ID " + id);
                }
                SelectedDeliveries[i] = AllBowlingActions.BowlingActions[id];
            }
        }
    }
}
