/*
 * Abstract base for a device capability report: subclasses supply the capability level, the OS
 * major and minor numbers and the device model, and ToString joins them into a labelled multi-line
 * summary for logging.
 */
namespace PriveZa.DeviceCapabilities
{
    using System.Diagnostics.CodeAnalysis;

    public abstract class BaseDeviceCapabilities : IDeviceCapabilities
    {
        public const int UnknownVersion = -1;

        public abstract DeviceCapabilityLevel CapabilityLevel { get; }

        public abstract int MinorOS { get; }

        public abstract int MajorOS { get; }

        public abstract string DeviceModel { get; }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return string.Format(
                "CapabilityLevel: {0},\nMajor OS Version: {1},\nMinor OS Version: {2},\nDeviceModel: {3}",
                this.CapabilityLevel,
                this.MajorOS,
                this.MinorOS,
                this.DeviceModel);
        }
    }
}
