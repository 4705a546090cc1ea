namespace App.Ble {
    using System;
    using System.Threading.Tasks;
    using Plugin.BLE.Abstractions.EventArgs;

    /// <summary>
    /// Receives each block of data the device notifies.
    /// </summary>
    public delegate void DataReceivedHandler(byte[] data);

    /// <summary>
    /// Receives each change of the device link; error carries the text of a disconnect.
    /// </summary>
    public delegate void ConnectionStatusHandler(Guid identifier, bool isConnected, string error, DeviceConnectionStatus connStatus);

    /// <summary>
    /// Whether a write reached the device.
    /// </summary>
    public enum WriteResult {
        Success,
        Failed
    }

    /// <summary>
    /// A BLE link to a device: started and stopped, written to, and observed through its data and
    /// connection handlers.
    /// </summary>
    public interface IBleService {
        Task startBleService();

        Task stopBleService();

        void SubscribeConnectionStatus(ConnectionStatusHandler value);

        void UnsubscribeConnectionStatus(ConnectionStatusHandler value);

        void SubscribeDataReceived(DataReceivedHandler value);

        void UnsubscribeDataReceived(DataReceivedHandler value);

        Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = 1000);
    }
}
