/*
 * Read-only facts about a device: its capability tier, its major and minor OS version, and its
 * model name.
 */
namespace PriveZa.DeviceCapabilities
{
    public interface IDeviceCapabilities
    {
        DeviceCapabilityLevel CapabilityLevel   { get; }
        int                   MinorOS           { get; }
        int                   MajorOS           { get; }
        string                DeviceModel       { get; }
    }
}
