using System;
namespace Cyteno.Core.Services
{
    /// <summary>
    /// Carries the new Bluetooth state to BluetoothStateChanged handlers.
    /// </summary>
    public class BluetoothEventArgs : EventArgs
    {
        public BluetoothState State { get; private set; }

        public BluetoothEventArgs(BluetoothState state)
        {
            this.State = state;
        }
    }
}
