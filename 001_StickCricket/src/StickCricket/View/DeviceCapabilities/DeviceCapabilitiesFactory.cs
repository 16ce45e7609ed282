/*
 * Picks the IDeviceCapabilities implementation from Application.platform. iOS and Android get
 * their own classes, and every other platform, the editor included, gets DummyDeviceCapabilities
 * with fixed values.
 */
using UnityEngine;

namespace StickCricket.View.DeviceCapabilities
{
    using PriveZa.DeviceCapabilities;

    internal class DeviceCapabilitiesFactory : IDeviceCapabilitiesFactory
    {
        public IDeviceCapabilities Create()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    return new iOSDeviceCapabilities();
                case RuntimePlatform.Android:
                    return new AndroidDeviceCapabilities();
                default:
                    return new DummyDeviceCapabilities();
            }
        }
    }
}
