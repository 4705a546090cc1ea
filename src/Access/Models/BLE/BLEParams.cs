/*
 * Holds the BLE identifiers one connection needs: the advertisement and service UUIDs plus the
 * notify, write and read characteristic UUIDs, fixed at construction.
 */
namespace com.cyrodor.Access.Models.BLE
{
    public class BLEParams
    {
        public string AdvertisementServiceUUID { get; private set; }

        public string NotifyCharacteristicUUID { get; private set; }

        /// <summary>
        /// The only settable property, so the peripheral can be recorded after the object is built.
        /// </summary>
        public string PeripheralUUID { get; set; }

        public string ReadCharacteristicUUID { get; private set; }

        public string ServiceUUID { get; private set; }

        public string WriteCharacteristicUUID { get; private set; }

        public BLEParams(string advertisementServiceUUID, string serviceUUID, string notifyCharacteristicUUID, string writeCharacteristicUUID, string readCharacteristicUUID)
        {
            AdvertisementServiceUUID = advertisementServiceUUID;
            ServiceUUID = serviceUUID;
            NotifyCharacteristicUUID = notifyCharacteristicUUID;
            ServiceUUID = serviceUUID;
            WriteCharacteristicUUID = writeCharacteristicUUID;
            ReadCharacteristicUUID = readCharacteristicUUID;
        }
    }
}
