// Stand-in for Plugin.BLE's CrossBluetoothLE (the package is not served here): the one
// Bluetooth LE instance of the app, backed by the simulated adapter of this stand-in.
using System;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Simulation;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        private static readonly Lazy<IBluetoothLE> implementation = new Lazy<IBluetoothLE>(() => new SimulatedBluetoothLE());

        public static IBluetoothLE Current => implementation.Value;
    }
}
