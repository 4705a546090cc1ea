/*
 * Resolves the advertising service and the BLE scanner lazily through DependencyService and caches
 * each one, throwing when no implementation is found. It also holds four static multicast
 * handlers. Platform code calls the On… methods to report received data, characteristics, devices
 * and Bluetooth status, and these forward to whatever handlers were attached with the matching Add
 * and Remove methods.
 */
using System;
using com.cyrodor.Access.BL.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

using Messages;

namespace Platform
{
    public static class BluetoothEvents
    {
        /// <summary>
        /// Both service fields stay null until a getter finds an implementation; a failed lookup
        /// leaves them null, so every later call retries the lookup and throws again.
        /// </summary>
        private static IAdvertisingService advertisingService;
        private static IBleScanner bleScanner;
        /// <summary>
        /// These handlers are static and live for the whole process, so a subscriber stays
        /// reachable until it is taken off with the matching Remove method.
        /// </summary>
        private static BluetoothDelegates.CharacteristicFoundHandler characteristicFound;
        private static BluetoothDelegates.DataReceivedHandler dataReceived;
        private static BluetoothDelegates.DeviceFoundHandler deviceFound;
        private static BluetoothDelegates.StatusChangedHandler statusChanged;

        public static IAdvertisingService GetBluetoothService()
        {
            if (advertisingService == null) advertisingService = Xamarin.Forms.DependencyService.Get<IAdvertisingService>();
            if (advertisingService == null) throw new Exception(LogMessages.BF());
            return advertisingService;
        }

        public static IBleScanner GetBluetoothScanner()
        {
            if (bleScanner == null) bleScanner = Xamarin.Forms.DependencyService.Get<IBleScanner>();
            if (bleScanner == null) throw new Exception(LogMessages.BF());
            return bleScanner;
        }

        public static void OnDataReceived(string data)
        {
            // The null check matters: invoking a delegate that has no subscribers would throw, so
            // events nobody listens to are simply dropped.
            if (dataReceived != null) dataReceived(data);
        }

        public static void OnCharacteristicFound(PeripheralCharacteristic characteristic)
        {
            if (characteristicFound != null) characteristicFound(characteristic);
        }

        public static void OnDeviceFound(PeripheralDevice device)
        {
            if (deviceFound != null) deviceFound(device);
        }

        public static void OnStatusChanged(bool isOn)
        {
            if (statusChanged != null) statusChanged(isOn);
        }

        public static void AddDataReceived(BluetoothDelegates.DataReceivedHandler value)
        {
            // Adding the same handler twice makes it run twice per event, and one Remove call
            // takes off only one of those copies.
            dataReceived += value;
        }

        public static void RemoveDataReceived(BluetoothDelegates.DataReceivedHandler value)
        {
            dataReceived -= value;
        }

        public static void AddCharacteristicFound(BluetoothDelegates.CharacteristicFoundHandler value)
        {
            characteristicFound += value;
        }

        public static void RemoveCharacteristicFound(BluetoothDelegates.CharacteristicFoundHandler value)
        {
            characteristicFound -= value;
        }

        public static void AddDeviceFound(BluetoothDelegates.DeviceFoundHandler value)
        {
            deviceFound += value;
        }

        public static void RemoveDeviceFound(BluetoothDelegates.DeviceFoundHandler value)
        {
            deviceFound -= value;
        }

        public static void AddStatusChanged(BluetoothDelegates.StatusChangedHandler value)
        {
            statusChanged += value;
        }

        public static void RemoveStatusChanged(BluetoothDelegates.StatusChangedHandler value)
        {
            statusChanged -= value;
        }
    }
}
