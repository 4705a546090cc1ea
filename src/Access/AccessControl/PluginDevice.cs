using System;

namespace AccessControl
{
    using Plugin.BLE.Abstractions.Contracts;

    /// <summary>
    ///     Device record for a Plugin.BLE device.
    /// </summary>
    public class PluginDevice : AccessUtilities.DeviceRecord<IDevice>
    {
        /// <inheritdoc />
        public PluginDevice(IDevice device)
            : base(device.Id, device.Name, device.Rssi, device)
        {
        }

        /// <inheritdoc />
        public PluginDevice(Guid identifier, string name, int rssi, IDevice device)
            : base(identifier, name, rssi, device)
        {
        }
    }
}
