/*
 * A rolled box: its rewards and the ID of the box it came from, which Box resolves through
 * MetaData. The fields save and load in the same order: base data, rewards, box ID.
 */
using System;
using StickCricket.Logic.Meta;
using PriveZa.Data;

namespace StickCricket.Logic.Gacha
{
	public class GachaData : BaseDataModel
	{
		public override int Version { get { return 1; } }
		public Meta.Data.Boxes.Box Box { get { return MetaData.Instance.Boxes[BoxId]; } }
		public GachaRewards Rewards;
		public uint BoxId;

		public override void Serialise(ISerialiser serialiser)
		{
			base.Serialise(serialiser);
			Rewards.Serialise(serialiser);
			serialiser.WriteUInt(BoxId);
		}

		public override void Deserialise(IDeserialiser deserialiser)
		{
			base.Deserialise(deserialiser);
			Rewards = new GachaRewards();
			Rewards.Deserialise(deserialiser);
			BoxId = deserialiser.ReadUInt();
		}
	}
}
