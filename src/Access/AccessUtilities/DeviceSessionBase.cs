using System.Threading.Tasks;
using AccessControl;
using App.Readers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;

namespace AccessUtilities
{
    /// <summary>
    /// Shared session plumbing; the connection is created on first use unless one was assigned
    /// earlier.
    /// </summary>
    public abstract class DeviceSessionBase : IBleSession
    {
        private ICharacteristicSession _bleDevice;

        private BLEParams _bleParams;

        public void SetDeviceComm(ICharacteristicSession value)
        {
            _bleDevice = value;
        }

        public ICharacteristicSession GetDeviceComm()
        {
            return _bleDevice;
        }

        public BLEParams Parameters
        {
            get { return _bleParams; }
        }

        public void SetParams(BLEParams value)
        {
            _bleParams = value;
        }

        public ICharacteristicSession Connection
        {
            get
            {
                // Lazy fallback: a session assigned through AssignDeviceComm takes precedence over
                // the provider default.
                if (GetDeviceComm() == null)
                {
                    SetDeviceComm(PelririoDeviceCommProvider.GetPelririoDeviceComm());
                }
                return GetDeviceComm();
            }
        }

        public void AssignDeviceComm(ICharacteristicSession value)
        {
            SetDeviceComm(value);
        }

        public Task DeinitializeAsync()
        {
            return Connection.DisconnectAsync();
        }

        /// <summary>
        /// The cast throws if the connection does not also implement IBluetoothDevice; the device
        /// must be set before connecting.
        /// </summary>
        public Task InitializeAsync(IDeviceInfo device)
        {
            Connection.Device = device;
            return Connection.ConnectAsync();
        }

        /// <summary>
        /// isUniversal is ignored; the stored Parameters are used, and they may be null if
        /// SetParams was never called.
        /// </summary>
        public Task InitializeAsync(bool isUniversal = false)
        {
            return Connection.ConnectToKnownDeviceAsync(Parameters);
        }
    }
}
