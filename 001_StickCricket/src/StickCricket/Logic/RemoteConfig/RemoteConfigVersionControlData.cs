/*
 * Holds one app version string and a flag that the constructor sets true only when state is
 * exactly "on"; any other text, including "On" or null, gives false.
 */
using UnityEngine;

namespace StickCricket.Logic.RemoteConfig
{
	public class RemoteConfigVersionControlData
	{
		public	string		Version;
		public	bool		ControlActive;

		public RemoteConfigVersionControlData(string version, string state)
		{
			Version = version;

			if (state == "on")
			{
				ControlActive = true;
			}
			else
			{
				ControlActive = false;
			}
		}
	}
}
