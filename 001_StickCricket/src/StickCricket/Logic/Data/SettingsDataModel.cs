/*
 * Stores whether sounds play; toggling it saves all player data.
 */
using PriveZa.Data;
using StickCricket.Logic.Core;

namespace StickCricket.Logic.Data
{
	public class SettingsDataModel : BaseDataModel
	{
		public override int Version { get { return 1; } }

		public bool PlayingSounds { get; private set; }

		public SettingsDataModel()
		{
			PlayingSounds = true;
		}

		public override void Serialise(ISerialiser serialiser)
		{
			base.Serialise(serialiser);

			serialiser.WriteBool(PlayingSounds, string.Empty);
		}

		public override void Deserialise(IDeserialiser deserialiser)
		{
			base.Deserialise(deserialiser);

			PlayingSounds = deserialiser.ReadBool(string.Empty);
		}

		public void ChangeVolumeSettings()
		{
			// Each call flips the setting and then saves through Globals.PlayerData.
			PlayingSounds = !PlayingSounds;

			Globals.PlayerData.Save();
		}
	}
}
