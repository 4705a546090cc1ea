using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;

namespace App.Access
{
    public static class ErrorCodeMapping
    {
        private static IDictionary<OpenResult, SWDKErrorCode> Map;

        public static SWDKErrorCode ToErrorCode(this OpenResult input)
        {
            // Any result without an entry falls back to FAIL.
            return !Map.ContainsKey(input) ? SWDKErrorCode.FAIL : Map[input];
        }

        public static OpenResult ToOpenResult(this SWDKErrorCode input)
        {
            // The reverse table is rebuilt on every call. Because ERROR_UNKNOWN maps to FAIL and
            // every code appears once, each code has exactly one result; mapping two results to
            // the same code would make ToDictionary throw an ArgumentException here.
            var reverse = Map.ToDictionary(c => c.Value, c => c.Key);
            // Codes with no entry, such as anything outside this table, come back as
            // ERROR_UNKNOWN.
            return !reverse.ContainsKey(input) ? OpenResult.ERROR_UNKNOWN : reverse[input];
        }

        static ErrorCodeMapping()
        {
            // Each code must stay unique across values so the reverse lookup can be built.
            // Progress states like connecting, reading and writing are mapped as well as failures,
            // so callers get a code for every stage, not just the end result. Adding a result
            // means adding one line here; both directions pick it up.
            var mappings = new Dictionary<OpenResult, SWDKErrorCode>
            {
                { OpenResult.OPEN_RESULT_SUCCESSFUL, SWDKErrorCode.SUCCESS },
                { OpenResult.OPEN_RESULT_NOTHING_HAPPENED, SWDKErrorCode.BLE_IGNORE },
                { OpenResult.OPEN_RESULT_BUSY, SWDKErrorCode.BLE_BUSY },
                { OpenResult.OPEN_RESULT_LICENSE_EXPIRED, SWDKErrorCode.BLE_LICENSE },
                { OpenResult.OPEN_RESULT_CREDENTIAL_EXPIRED, SWDKErrorCode.BLE_CREDENTIAL_EXPIRY },
                { OpenResult.OPEN_RESULT_CONNECT_ME, SWDKErrorCode.CONNECT },
                { OpenResult.ERROR_CONNECT_ME_TIMEOUT, SWDKErrorCode.BLE_CONNECTION_TIMEOUT },
                { OpenResult.OPEN_RESULT_CONNECT_SERVICE, SWDKErrorCode.BLE_CONNECT_TO_SERVICE },
                { OpenResult.ERROR_CONNECT_SERVICE_TIMEOUT, SWDKErrorCode.BLE_CONNECT_TO_SERVICE_TIMEOUT },
                { OpenResult.OPEN_RESULT_CONNECT_CHARACTERISTICS, SWDKErrorCode.BLE_CONNECT_TO_CHARACTERISTIC },
                { OpenResult.ERROR_CONNECT_CHARACTERISTICS_TIMEOUT, SWDKErrorCode.BLE_CONNECT_TO_CHARACTERISTIC_TIMEOUT },
                { OpenResult.OPEN_RESULT_WAIT_READ_ME, SWDKErrorCode.BLE_READING },
                { OpenResult.ERROR_READ_ME_TIMEOUT, SWDKErrorCode.BLE_READING_TIMEOUT },
                { OpenResult.OPEN_RESULT_WRITE_ME, SWDKErrorCode.BLE_WRITING },
                { OpenResult.ERROR_WRITE_ME_TIMEOUT, SWDKErrorCode.BLE_WRITING_TIMEOUT },
                { OpenResult.OPEN_RESULT_DISCONNECTED, SWDKErrorCode.DISCONNECT },
                { OpenResult.OPEN_RESULT_ACCESS_DENY, SWDKErrorCode.ACCESS_RULES_GEOFENCING },
                { OpenResult.OPEN_RESULT_GEO_INVALID, SWDKErrorCode.ACCESS_RULES_GEOFENCING_LOCATION },
                { OpenResult.OPEN_RESULT_GEO_FAKED, SWDKErrorCode.ACCESS_RULES_GEOFENCING_LOCATION_FAKE },
                { OpenResult.ERROR_UNKNOWN, SWDKErrorCode.FAIL },
                { OpenResult.ERROR_SERVER_RESPONSE, SWDKErrorCode.RESPONSE_FAILED },
                { OpenResult.ERROR_START_UPDATE_NOTIFY, SWDKErrorCode.BLE_START_UPDATE },
                { OpenResult.ERROR_STOP_UPDATE_NOTIFY, SWDKErrorCode.BLE_STOP_UPDATE },
                { OpenResult.ERROR_PASSCODE_NEED_CONFIRMATION, SWDKErrorCode.BLE_REQUIRE_PASSCODE },
                { OpenResult.ERROR_NEED_LICENSE_AGREEMENT, SWDKErrorCode.NEED_TO_ACCEPT_LICENSE_AGREEMENT },
                { OpenResult.ERROR_NO_ANSWER, SWDKErrorCode.BLE_TIMEOUT },
                { OpenResult.ERROR_WRONG_DEVICE_SENSOR_KEY, SWDKErrorCode.BLE_WRONG_SENSOR_KEY },
                { OpenResult.ERROR_INVALID_DATA_RESPONSE, SWDKErrorCode.BLE_INVALID_DATA },
                { OpenResult.ERROR_INVALID_CREDENTIAL, SWDKErrorCode.BLE_INVALID_CREDENTIAL },
                { OpenResult.ERROR_AUTHENTICATION_WITH_BIO_FAILED, SWDKErrorCode.BLE_AUTHENTICATION_WITH_BIO_FAILED },
                { OpenResult.OPEN_RESULT_CERTIFICATE_NOT_EFFECTIVE_YET, SWDKErrorCode.CREDENTIAL_CERTIFICATE_NOT_EFFECTIVE },
                { OpenResult.ERROR_BLUETOOTH_OFF, SWDKErrorCode.BLE_BLUETOOTH_OFF },
                { OpenResult.ERROR_NO_SENSOR_FOUNDED, SWDKErrorCode.NO_SENSOR_FOUND },
                { OpenResult.ERROR_BINARY_READER_LOCKED, SWDKErrorCode.ACCESS_RULES_DEVICE_LOCKING },
                { OpenResult.PIV_CONNECTED, SWDKErrorCode.PIV_CONNECTED },
                { OpenResult.PIV_DISCONNECTED, SWDKErrorCode.PIV_DISCONNECTED },
                { OpenResult.ERROR_PUSH_TO_OPEN_OFF, SWDKErrorCode.ERROR_PUSH_TO_OPEN_OFF }
            };

            Map = mappings;
        }
    }
}
