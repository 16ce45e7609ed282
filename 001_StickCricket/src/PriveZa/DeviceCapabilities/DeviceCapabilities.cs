/*
 * Builds the device's capability report once through the factory at construction, logs it and the
 * high-end flag, and exposes whether the level is High as IsHighEndDevice.
 */
namespace PriveZa.DeviceCapabilities
{
    using Tech.General;

    public class DeviceCapabilities
    {
        public readonly IDeviceCapabilities Capabilities;

        public DeviceCapabilities(IDeviceCapabilitiesFactory deviceCapabilitiesFactory)
        {
            this.Capabilities = deviceCapabilitiesFactory.Create();
            Log.Info("DeviceCapabilities => " + Capabilities);
            Log.Info("DeviceCapabilities => IsHighEndDevice: " + IsHighEndDevice);
        }

        public bool IsHighEndDevice => this.Capabilities.CapabilityLevel == DeviceCapabilityLevel.High;
    }
}
