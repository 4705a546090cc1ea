/*
 * Defines the contract for a BLE connection: subclasses implement start (with an optional
 * cancellation token and a timeout), abort, and the data and connection-state handlers. The base
 * class holds only the GattSession and NotificationHandler, which callers assign through the
 * properties.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Firmware
{
    public abstract class BleConnectionBase
    {
        public abstract Task start(CancellationToken? cancelToken, int timeoutSeconds);

        public abstract Task abort();

        public abstract void onBleDataReceived(byte[] data);

        /// <summary>
        /// The connection status travels alongside the raw connected flag and an error string.
        /// </summary>
        public abstract void onBleConnectionStateChanged(Guid identifier, bool isConnected, String error, DeviceConnectionStatus connStatus);

        public GattSession Connection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }

        public NotificationHandler Callback
        {
            get { return this.callback; }
            set { this.callback = value; }
        }

        private GattSession connection;
        private NotificationHandler callback;
    }
}
