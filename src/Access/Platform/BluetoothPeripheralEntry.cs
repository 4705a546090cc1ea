/*
 * Wraps a BluetoothPeripheralV2 as a PeripheralEntry, taking its identifier, name and RSSI either
 * from the device itself or from separate arguments.
 */
using System;
using Cyteno.Core.Services;
using com.cyrodor.wallet.authV2.Models;
using Cyteno.Core.Extensions;

namespace Platform
{
    public class BluetoothPeripheralEntry : PeripheralEntry<BluetoothPeripheralV2>
    {
        public BluetoothPeripheralEntry(BluetoothPeripheralV2 device) : base(device.guidDevice, device.name, (int)device.rssi.Value, device) { }

        public BluetoothPeripheralEntry(Guid identifier, string name, int rssi, BluetoothPeripheralV2 device) : base(identifier, name, rssi, device) { }
    }
}
