using System;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The app's reader-work scenario as the installer page drives it (used by
    /// AdminInstallerPage): whether a reader run keeps the app busy, whether a reader is attached
    /// to the phone itself, and the one Bluetooth power handler of the page on screen.
    /// </summary>
    public static class Scenario
    {
        private static readonly ScenarioBl bl = new ScenarioBl();

        public static ScenarioBl geteBl()
        {
            return bl;
        }
    }

    public class ScenarioBl
    {
        private Action<bool> bluetoothPowerChangedHandler;

        /// <summary>
        /// The Bluetooth power handler (on = true) the scanning service calls; setting it replaces
        /// the handler set before.
        /// </summary>
        public Action<bool> bluetooth_power_changed_handler
        {
            get { return bluetoothPowerChangedHandler; }
            set
            {
                if (bluetoothPowerChangedHandler != null)
                {
                    BleScanningService.RemoveBluetoothStateHandler(bluetoothPowerChangedHandler);
                }
                bluetoothPowerChangedHandler = value;
                if (value != null)
                {
                    BleScanningService.AddBluetoothStateHandler(value);
                }
            }
        }

        /// <summary>
        /// While a reader run is busy the session's scanner keeps recording readers but connects
        /// none of them.
        /// </summary>
        public void setIsBusy(bool isBusy)
        {
            SessionState.GetInstance().GetPelririoEngine()?.SetPaused(isBusy);
        }

        /// <summary>
        /// A reader is attached to the phone (the USB reader), so reader work does not need
        /// Bluetooth.
        /// </summary>
        public bool getIsReader()
        {
            return ReaderConnector.IotUsbReader.ActivatedDevice != null;
        }
    }
}
