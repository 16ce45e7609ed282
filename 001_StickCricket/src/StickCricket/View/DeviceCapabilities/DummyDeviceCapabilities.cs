/*
 * Fixed capabilities returned for every platform other than iOS and Android: Medium level, -1 for
 * both OS version parts, and "Dummy" as the model name.
 */
using UnityEngine;

namespace StickCricket.View.DeviceCapabilities
{
    using PriveZa.DeviceCapabilities;

    internal class DummyDeviceCapabilities : BaseDeviceCapabilities
    {
        public override DeviceCapabilityLevel CapabilityLevel
        {
            get { return DeviceCapabilityLevel.Medium; }
        }
        /// <summary>
        /// -1 is the same value iOSDeviceCapabilities keeps when it cannot parse an OS version.
        /// </summary>
        public override int MajorOS
        {
            get { return -1; }
        }
        public override int MinorOS
        {
            get { return -1; }
        }
        public override string DeviceModel
        {
            get { return "Dummy"; }
        }
    }
}
