/*
 * Contract for producing an IDeviceCapabilities description through Create.
 */
using UnityEngine;

namespace PriveZa.DeviceCapabilities
{
    public interface IDeviceCapabilitiesFactory
    {
        IDeviceCapabilities Create();
    }
}
