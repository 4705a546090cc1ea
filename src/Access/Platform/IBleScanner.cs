using System.IO;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;

namespace Platform
{
    /// <summary>
    /// Low-level BLE scan, write and firmware update, each tied to a service and characteristic.
    /// </summary>
    public interface IBleScanner
    {
        Task<bool> ScanCharacteristic(PeripheralDevice device);

        /// <summary>
        /// To write data to characteristic
        /// </summary>
        /// <param name="data">array of byte in string format "0xFF, 0xDD, "</param>
        Task<bool> Send(string service, string characteristic, string identifier, string data);
        /// <summary>
        /// timeout defaults to zero.
        /// </summary>
        Task<bool> StartScan(string serviceUUID, int timeout = 0);
        void StopScan();
        /// <summary>
        /// Firmware arrives as a stream.
        /// </summary>
        Task<bool> UpdateFirmware(string service, string characteristic, string identifier, Stream fileStream);
    }
}
