/*
 * Saves and restores one gacha slot: its state, the box it holds if any, and an open time.
 * Deserialise must read fields in exactly the order Serialise writes them: the base model's data,
 * the state as an int, a presence flag, the box when the flag is set, then the time as text.
 */
using System;
using System.Globalization;
using PriveZa.Data;

namespace StickCricket.Logic.Gacha
{
    public class GachaSlotData : BaseDataModel
    {
        public override int Version => 1;

        public GachaSlotState SlotState;
        public GachaData CurrentGacha;
        public DateTime OpenTime;

        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);
            
            // Stored as the enum's integer value, so renumbering GachaSlotState members would
            // change how existing saves load.
            serialiser.WriteInt((int) SlotState);

            bool hasGacha = CurrentGacha != null;
            // Written even when there is no box, so the reader knows whether box data follows.
            serialiser.WriteBool(hasGacha);
            if (hasGacha) CurrentGacha.Serialise(serialiser);
            serialiser.WriteString(OpenTime.ToString("o", CultureInfo.InvariantCulture));
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);
            
            SlotState = (GachaSlotState) deserialiser.ReadInt();
            
            if (deserialiser.ReadBool())
            {
                var newGacha = new GachaData();
                newGacha.Deserialise(deserialiser);

                CurrentGacha = newGacha;
            }
            // Reads the invariant round-trip format written by Serialise; older saves written with
            // the current culture are still parsed with the current culture.
            var openTimeText = deserialiser.ReadString();
            if (!DateTime.TryParseExact(openTimeText, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out OpenTime))
                OpenTime = DateTime.Parse(openTimeText);
        }
    }
}
