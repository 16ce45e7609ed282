using Tech.General;
using PriveZa.DeviceCapabilities;
using System;
using UnityEngine;

namespace StickCricket.View.DeviceCapabilities
{
    class AndroidDeviceCapabilities : BaseDeviceCapabilities
    {
        private const string AndroidOSText = "Android OS ";

        private DeviceCapabilityLevel _level;
        private int _majorOS;
        private int _minorOS;
        private string _deviceModel;

        /// <summary>
        /// Constructor
        /// </summary>
        public AndroidDeviceCapabilities()
        {
            // Low is set before the calculator runs, so that is the level if the calculation
            // throws.
            _level = DeviceCapabilityLevel.Low;
            getOSVersion();
            _level = AndroidDeviceCapabilityCalculator.CalculateCapabilityLevel();
            _deviceModel = SystemInfo.deviceModel;
        }

        /// <summary>
        /// Gets the estimated capability level.
        /// </summary>
        /// <value>The capability level.</value>
        public override DeviceCapabilityLevel CapabilityLevel { get { return _level; } }
        /// <summary>
        /// Gets the major operating system version.
        /// </summary>
        public override int MajorOS { get { return _majorOS; } }
        /// <summary>
        /// Gets the minor operating system version.
        /// </summary>
        public override int MinorOS { get { return _minorOS; } }
        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <value>The name of the device.</value>
        public override string DeviceModel { get { return _deviceModel; } }

        /// <summary>
        /// Gets the OS version.
        /// </summary>
        private void getOSVersion()
        {
            // Minus one marks each part as unknown and stays if parsing fails anywhere.
            _majorOS = -1;
            _minorOS = -1;

            try
            {
                string title = SystemInfo.operatingSystem;

                Log.Info("AndroidDeviceCapabilities.getOSVersion => OS Version Info: " + title, true);

                // Substring throws on a string shorter than the prefix; the catch below keeps the
                // -1 values.
                if (title.Substring(0, AndroidOSText.Length) != AndroidOSText)
                {
                    throw new System.InvalidOperationException("Expected Android OS Version Info to start with '" + AndroidOSText + "'");
                }

                // remove the prefix
                title = title.Remove(0, AndroidOSText.Length);

                // split at the named API breaker
                string[] splitVersion = title.Split('/');

                // we should just end up with something like "8.0.0" or similar at this point.

                string shortVersionString = splitVersion[0].TrimEnd();

                // A version such as "8.0.0" gives major 8 and minor 0; a lone "9" gives major 9
                // and minor 0.
                string[] splitShortVersion = shortVersionString.Split('.');
                // splitShortVersion is likely to be
                // > X.X.X (3 elems of major, minor, patch)
                // > X.X (just major and minor)

                if (splitShortVersion.Length > 0)
                {
                    //see if we can set anything
                    _majorOS = int.Parse(splitShortVersion[0]);
                    // Minor defaults to zero once a major version was parsed.
                    _minorOS = 0;

                    if (splitShortVersion.Length > 1)
                    {
                        // A non-numeric minor throws after major is set, so major keeps its value
                        // while minor stays zero.
                        _minorOS = int.Parse(splitShortVersion[1]);
                    }
                }
                else
                {
                    // Split always returns at least one element, so this branch is never taken.
                    Log.Error("AndroidDeviceCapabilities.getOSVersion => Expected at least a single number, will revert to unknown code of -1.");
                }
            }
            catch (Exception ex)
            {
                //if anything fails we can have the default -1, -1
                Log.Error("AndroidDeviceCapabilities.getOSVersion => Exception while trying to get OS version: " + ex);
            }
        }
    }
}
