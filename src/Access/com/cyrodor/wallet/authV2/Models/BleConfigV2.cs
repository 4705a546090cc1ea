/*
 * Holds BLE advertising settings. Unless set, power is 3, at most 5 connections are allowed, the
 * UUIDs and names are empty strings, and the interval is 0.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models
{
    public class BleConfigV2
    {
        public long advertisingInterval { get; set; }

        public int power { get; set; } = 3;

        public String advertisingUUID { get; set; } = String.Empty;

        public string serverUUID { get; set; } = String.Empty;

        public string advertiseSapLocalName { get; set; } = String.Empty;

        public string appIdDataGenerator { get; set; } = String.Empty;

        public int maxConnection { get; set; } = 5;
    }
}
