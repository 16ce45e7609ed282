using System.Collections.Generic;

using Tech.General;

using UnityEngine;
using UnityEngine.Rendering;

namespace StickCricket.View.DeviceCapabilities
{
    using PriveZa.DeviceCapabilities;

    internal sealed class iOSDeviceCapabilities : BaseDeviceCapabilities
    {
        private DeviceCapabilityLevel _level;
        private int _majorOS;
        private int _minorOS;
        private string _deviceModel;

        public iOSDeviceCapabilities()
        {
			// Fallback level only; SetIOSDeviceStatus overwrites it.
			_level = DeviceCapabilityLevel.Medium;
            SetIOSDeviceStatus();
            getOSVersion();
            _deviceModel = SystemInfo.deviceModel;
        }



        public override DeviceCapabilityLevel CapabilityLevel
        {
            get { return _level; }
        }
        public override int MajorOS
        {
            get { return _majorOS; }
        }
        public override int MinorOS
        {
            get { return _minorOS; }
        }
        public override string DeviceModel
        {
            get { return _deviceModel; }
        }

        private void SetIOSDeviceStatus()
        {
            bool isIpad3 = false;

            //All ipads are considered high-end devices because of the small number of devices released so far and their performance level
            //Hardware peformance won’t vary widely.
            //The target of a device must represent the cost or complexity added in relation the rest of the installed base
            if (isIpad3)
            {
                Screen.SetResolution(1024, 768, true);
            }


            setHighEndDeviceStatus(isIpad3);

			// Must follow setHighEndDeviceStatus, because that call sets the level read here.
			if (CapabilityLevel == DeviceCapabilityLevel.High)
				Graphics.activeTier = GraphicsTier.Tier3;
        }

		/// <summary>
		/// The level is High only if every check passes, and any false check drops it to Medium.
		/// When isIpad3 is false, this comes down to more than 1024 MB of system memory.
		/// </summary>
		private void setHighEndDeviceStatus(bool isIpad3)
        {
            var isHighEnd = new List<bool>();
            isHighEnd.Add(!isIpad3);//ipad3 is medium end device.
			isHighEnd.Add(SystemInfo.systemMemorySize > 1024);

            _level = DeviceCapabilityLevel.High;
            for (int i = 0; i < isHighEnd.Count; i++)
            {
                if (!isHighEnd[i])
                {
                    _level = DeviceCapabilityLevel.Medium;
                    break;
                }
            }

        }

        private void getOSVersion()
        {
            _majorOS = -1;
            _minorOS = -1;

          string  version = string.Empty;

            // Only a version with exactly two dot-separated parts is parsed; any other shape
            // leaves both at -1 and logs an error. Both parts must be integers, or int.Parse
            // throws.
            string[] versionParts = version.Split(new char[] { '.' });
            if (versionParts.Length == 2)
            {
                _majorOS = int.Parse(versionParts[0]);
                _minorOS = int.Parse(versionParts[1]);
            }
            else
            {
                Log.Error("Received unexpected OSVersion: " + version);
            }
        }
    }
}
