/*
 * Persists gacha progress: the box-cycle position, the slot contents, the free box unlock time and
 * the runs tally. Saving writes live values taken from Globals.GachasManager. Loading fills this
 * model's own fields, which the managers read when they are built.
 */
using System;
using System.Globalization;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Boxes;
using PriveZa.Data;
using UnityEngine;

namespace StickCricket.Logic.Gacha
{
	public class GachaDataModel : BaseDataModel
	{
		public override int Version { get { return 1; } }

		/// <summary>
		/// The raw index starts at 0, so the clamp makes the first read return 1.
		/// </summary>
		public uint CurrentGachaCycleIndex { get { return (uint)Mathf.Clamp(_currentGachaCycleIndex, 1, MetaData.Instance.BoxCycles.Count); } }
		public DateTime FreeGachaUnlockTime { get; private set; }
		public int CurrentRuns { get; private set; }
		public System.Collections.Generic.List<GachaSlotData> SlotData = new System.Collections.Generic.List<GachaSlotData>();
		private uint _currentGachaCycleIndex;

		public GachaDataModel()
		{
			_currentGachaCycleIndex = 0;
			for (int i = 0; i < GachaSlotManager.TotalSlots; i++)
			{
				SlotData.Add(new GachaSlotData());
			}
			// MinValue lies in the past, so on fresh data the free box can be collected at once.
			FreeGachaUnlockTime = DateTime.MinValue;
		}

		public override void Serialise(ISerialiser serialiser)
		{
			base.Serialise(serialiser);
			serialiser.WriteUInt(_currentGachaCycleIndex);
			var manager = Globals.GachasManager;
			var activeList = manager.GachaSlotManager.Slots;
			// Writes one entry per live slot, while Deserialise reads back TotalSlots entries, so
			// the two counts must match.
			for (var i = 0; i < activeList.Count; i++)
			{
				activeList[i].Save(serialiser);
			}
			serialiser.WriteString(manager.FreeGachaManager.NextGachaTime.ToString("o", CultureInfo.InvariantCulture));
			serialiser.WriteInt(manager.RunsGachaManager.CurrentRunsTally);
		}

		public override void Deserialise(IDeserialiser deserialiser)
		{
			base.Deserialise(deserialiser);
			_currentGachaCycleIndex = deserialiser.ReadUInt();
			SlotData.Clear();
			for (var x = 0; x < GachaSlotManager.TotalSlots; x++)
			{
				var data = new GachaSlotData();
				data.Deserialise(deserialiser);
				SlotData.Add(data);
			}
			var unlockText = deserialiser.ReadString();
			DateTime unlockTime;
			// Round-trip "o" text is parsed exactly; any other text falls back to DateTime.Parse.
			FreeGachaUnlockTime = DateTime.TryParseExact(unlockText, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out unlockTime) ? unlockTime : DateTime.Parse(unlockText);
			CurrentRuns = deserialiser.ReadInt();
		}

		public BoxTypes GetNextGachaType()
		{
			return MetaData.Instance.BoxCycles[CurrentGachaCycleIndex].BoxType;
		}

		public void GachaAdded()
		{
			// With 4 cycles the index runs 0, 1, 2, 3, 4 and then wraps to 1.
			_currentGachaCycleIndex++;
			if (_currentGachaCycleIndex > MetaData.Instance.BoxCycles.Count)
			{
				_currentGachaCycleIndex = 1;
			}
		}
	}
}
