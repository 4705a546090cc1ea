using System;
using Android.Bluetooth;
using Android.Content;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// Receives the Bluetooth adapter's state changes and passes on the new state.
    /// </summary>
    public class BluetoothReceiver : BroadcastReceiver
    {
        public static event Action<BluetoothState> StateChanged;

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent?.Action != BluetoothAdapter.ActionStateChanged)
            {
                return;
            }

            switch (intent.GetIntExtra(BluetoothAdapter.ExtraState, -1))
            {
                case BluetoothAdapter.StateOn:
                    StateChanged?.Invoke(BluetoothState.On);
                    break;
                case BluetoothAdapter.StateOff:
                    StateChanged?.Invoke(BluetoothState.Off);
                    break;
            }
        }
    }
}
