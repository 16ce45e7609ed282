/*
 * Three device capability tiers, ordered from Low at zero to High at two.
 */
namespace PriveZa.DeviceCapabilities
{
    public enum DeviceCapabilityLevel
    {
        Low,
        Medium,
        High,
    }
}
