/*
 * Describes a scanned Bluetooth peripheral: its name, identifier string, signal values and
 * advertised data. The identifier is kept as a string, and guidDevice converts it to a Guid on
 * each read through the platform util service. Reading guidDevice therefore requires that service
 * to be registered.
 */
using System;
using com.cyrodor.wallet.authV2.Services;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
namespace com.cyrodor.wallet.authV2.Models
{

    public class BluetoothPeripheralV2
    {

        public string name { get; set; }


        public string uuid
        {
            get; set;
        }

        public Guid guidDevice
        {
            // Parsed afresh from uuid on every read, so it always follows the current uuid value.
            get => AuthV2.get<IAuthV2Util>().parseUuid(uuid);
            set => value = AuthV2.get<IAuthV2Util>().parseUuid(uuid);
        }

        public float? rssi { get; set; }


        public byte[] manufacturerData
        {
            get; set;
        }

        public int? txPowerLevel { get; set; }

        public string advertiseServiceUUID { get; set; }

        public BluetoothPeripheralV2(string name, string uuid, float? rssi, byte[] manufacturerData, int? txPowerLevel, string advertiseServiceUUID)
        {
            this.name = name;
            this.uuid = uuid;
            this.rssi = rssi;
            this.manufacturerData = manufacturerData;
            this.txPowerLevel = txPowerLevel;
            this.advertiseServiceUUID = advertiseServiceUUID;
        }

        public override string ToString()
        {
            // A null or empty manufacturerData prints as an empty string, because EncodeHex
            // returns string.Empty for both.
            return $"RegisterScanningResultEvent map done name = {name} | uuid {uuid} | " +
                                    $"rssi {rssi} | " +
                                    $"txpower {txPowerLevel} " +
                                    $"AdvertiseServiceUUID {advertiseServiceUUID} |" +
                                    $"ManufacturerDataHexString {manufacturerData.toHexString()} ";

        }
    }
}
