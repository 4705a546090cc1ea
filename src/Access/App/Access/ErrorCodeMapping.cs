/*
 * Converts between the access layer's OpenResult values and the SDK's SWDKErrorCode values in both
 * directions. A single table, filled once by the static constructor before either extension method
 * can run, drives both conversions. ToErrorCode reads the table directly, and ToOpenResult inverts
 * it on demand, so each direction has its own fallback for values the table lacks.
 */
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;

namespace App.Access
{
    public static class ErrorCodeMapping
    {
        /// <summary>
        /// Keyed by OpenResult, and every entry maps to a different code, which is what keeps the
        /// inversion in ToOpenResult valid.
        /// </summary>
        private static IDictionary<OpenResult, SWDKErrorCode> Map;

        public static SWDKErrorCode ToErrorCode(this OpenResult input)
        {
            // Any OpenResult missing from the table becomes FAIL, the same code as Unknow, so
            // converting it back yields Unknow rather than the original value.
            return !Map.ContainsKey(input) ? SWDKErrorCode.FAIL : Map[input];
        }

        public static OpenResult ToOpenResult(this SWDKErrorCode input)
        {
            // The reverse table is rebuilt on every call. Because Unknow maps to FAIL and
            // every code appears once, each code has exactly one result; mapping two results to
            // the same code would make ToDictionary throw an ArgumentException here.
            var reverse = Map.ToDictionary(c => c.Value, c => c.Key);
            // Codes with no entry, such as anything outside this table, come back as
            // Unknow.
            return !reverse.ContainsKey(input) ? OpenResult.Unknow : reverse[input];
        }

        /// <summary>
        /// The runtime runs this once, before the first use of the class, so Map is never read
        /// while still unset.
        /// </summary>
        static ErrorCodeMapping()
        {
            // Each row pairs one result with one code; adding a row that reuses an existing code
            // breaks ToOpenResult, and a duplicate key throws here while the type initialises.
            var mappings = new Dictionary<OpenResult, SWDKErrorCode>
            {
                { OpenResult.Success, SWDKErrorCode.SUCCESS },
                { OpenResult.Ignore, SWDKErrorCode.BLE_IGNORE },
                { OpenResult.Busy, SWDKErrorCode.BLE_BUSY },
                { OpenResult.License, SWDKErrorCode.BLE_LICENSE },
                { OpenResult.BAExpiry, SWDKErrorCode.BLE_CREDENTIAL_EXPIRY },
                { OpenResult.Connect, SWDKErrorCode.CONNECT },
                { OpenResult.ConnectTimeout, SWDKErrorCode.BLE_CONNECTION_TIMEOUT },
                { OpenResult.ConnectService, SWDKErrorCode.BLE_CONNECT_TO_SERVICE },
                { OpenResult.ConnectServiceTimeOut, SWDKErrorCode.BLE_CONNECT_TO_SERVICE_TIMEOUT },
                { OpenResult.ConnectCharacteristic, SWDKErrorCode.BLE_CONNECT_TO_CHARACTERISTIC },
                { OpenResult.ConnectCharacteristicTimeOut, SWDKErrorCode.BLE_CONNECT_TO_CHARACTERISTIC_TIMEOUT },
                { OpenResult.Read, SWDKErrorCode.BLE_READING },
                { OpenResult.ReadTimeOut, SWDKErrorCode.BLE_READING_TIMEOUT },
                { OpenResult.Write, SWDKErrorCode.BLE_WRITING },
                { OpenResult.WriteTimeout, SWDKErrorCode.BLE_WRITING_TIMEOUT },
                { OpenResult.Disconnect, SWDKErrorCode.DISCONNECT },
                { OpenResult.Geofencing, SWDKErrorCode.ACCESS_RULES_GEOFENCING },
                { OpenResult.GeofencingLocation, SWDKErrorCode.ACCESS_RULES_GEOFENCING_LOCATION },
                { OpenResult.GeofencingLocationFake, SWDKErrorCode.ACCESS_RULES_GEOFENCING_LOCATION_FAKE },
                { OpenResult.Unknow, SWDKErrorCode.FAIL },
                { OpenResult.ResponseFailed, SWDKErrorCode.RESPONSE_FAILED },
                { OpenResult.StartUpdate, SWDKErrorCode.BLE_START_UPDATE },
                { OpenResult.StopUpdate, SWDKErrorCode.BLE_STOP_UPDATE },
                { OpenResult.Passcode, SWDKErrorCode.BLE_REQUIRE_PASSCODE },
                { OpenResult.LicenseAgreement, SWDKErrorCode.NEED_TO_ACCEPT_LICENSE_AGREEMENT },
                { OpenResult.Timeout, SWDKErrorCode.BLE_TIMEOUT },
                { OpenResult.WrongKey, SWDKErrorCode.BLE_WRONG_SENSOR_KEY },
                { OpenResult.InvalidData, SWDKErrorCode.BLE_INVALID_DATA },
                { OpenResult.InvalidCredential, SWDKErrorCode.BLE_INVALID_CREDENTIAL },
                { OpenResult.Bio, SWDKErrorCode.BLE_AUTHENTICATION_WITH_BIO_FAILED },
                { OpenResult.CredentialNotEffect, SWDKErrorCode.CREDENTIAL_CERTIFICATE_NOT_EFFECTIVE },
                { OpenResult.NeedBluetooth, SWDKErrorCode.BLE_BLUETOOTH_OFF },
                { OpenResult.NoSensorFound, SWDKErrorCode.NO_SENSOR_FOUND },
                { OpenResult.DeviceLocking, SWDKErrorCode.ACCESS_RULES_DEVICE_LOCKING },
                { OpenResult.PIVConnected, SWDKErrorCode.PIV_CONNECTED },
                { OpenResult.PIVDisconnected, SWDKErrorCode.PIV_DISCONNECTED },
                { OpenResult.PushToOpenOff, SWDKErrorCode.ERROR_PUSH_TO_OPEN_OFF }
            };

            // Round trip: for every result listed above, ToOpenResult(ToErrorCode(r)) gives back
            // r, for example Busy to BLE_BUSY and back to Busy.
            Map = mappings;
        }
    }
}
