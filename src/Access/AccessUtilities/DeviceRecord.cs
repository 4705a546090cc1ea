/*
 * Holds identity, signal strength and display data for one discovered device, wrapping its
 * platform object of type TDevice. The constructor sets Id, Name, Rssi and Device, while the other
 * properties are filled in later through setters. ProximityWithRssi shifts a raw RSSI by an offset
 * picked from the configured proximity level.
 */
using System;

namespace AccessUtilities
{
    using com.cyrodor.Access.Models;
    using App.Bluetooth;
    using AccessControl;

    /// <summary>
    ///     Base device class for both BLE and Pelririo devices.
    /// </summary>
    public class DeviceRecord<TDevice> : DeviceBase<TDevice>, IBleDeviceService<TDevice>, IDeviceInfo
    {
        public string Alias { get; set; }

        public double Distance { get; set; }

        public Guid Id { get; set; }

        public byte[] AdvertisementData { get; set; }

        public string Name { get; set; }

        public int Rssi { get; set; }

        /// <summary>
        /// Only the constructor assigns this, so it stays the object passed in at creation.
        /// </summary>
        public TDevice Device { get; private set; }

        public Reader AccessReader { get; set; }

        public DeviceRecord(Guid identifier, string name, int rssi, TDevice device)
        {
            this.Id = identifier;
            this.Name = name;
            this.Rssi = rssi;
            this.Device = device;
        }

        int ProximityWithRssi(int rssi)
        {
            int adjRssi = rssi;
            int conf = Configuration.Get().ProximityLevelToAutoActivateCredential;
            int rssiDelta = 0;
            // Levels 1 to 7 map to offsets from -15 to +15 in steps of 5, and any other level
            // keeps the offset at 0. For example, an rssi of -70 gives -80 at level 2 and -60 at
            // level 6.
            switch (conf)
            {
                case 1:
                    rssiDelta = -15;
                    break;
                case 2:
                    rssiDelta = -10;
                    break;
                case 3:
                    rssiDelta = -5;
                    break;
                case 4:
                    rssiDelta = 0;
                    break;
                case 5:
                    rssiDelta = 5;
                    break;
                case 6:
                    rssiDelta = 10;
                    break;
                case 7:
                    rssiDelta = 15;
                    break;
            }
            adjRssi += rssiDelta;
            return adjRssi;
        }
    }
}
