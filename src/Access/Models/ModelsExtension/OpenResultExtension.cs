/*
 * Translates an OpenResult into a numeric error code and a message key using one static lookup
 * table. The table is built once when the class is first used, and both extension methods search
 * it the same way: a linear scan that takes the first row whose Result matches. A value with no
 * row gives a fallback: an empty string for the text, -1 for the code.
 */
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class OpenResultExtension
    {
        /// <summary>
        /// One immutable table row. Its setters are private, so a row cannot change after the
        /// constructor sets it, and the shared table stays fixed for its lifetime.
        /// </summary>
        private class OpenResultMapping
        {
            public OpenResult Result { get; private set; }
            public ErrorCodes Code { get; private set; }
            /// <summary>
            /// Holds a message key rather than display text. Some rows set it to an empty string.
            /// </summary>
            public string Messgae { get; private set; }

            public OpenResultMapping(OpenResult result, ErrorCodes code, string message)
            {
                Result = result;
                Code = code;
                Messgae = message;
            }
        }

        /// <summary>
        /// Each OpenResult appears in one row here. If a row were added for a result already
        /// listed, the lookups would use the earlier row and ignore the later one. ResponseFailed
        /// maps to ErrorCodes.UNKNOWN but reuses Fail's "BLE_ERROR_FAIL" key, so both results
        /// produce the same text. StartUpdate, StopUpdate, Passcode and LicenseAgreement have codes
        /// but empty messages.
        /// </summary>
        private static readonly IList<OpenResultMapping> OpenResultsMapping = new List<OpenResultMapping>
        {
            new OpenResultMapping(OpenResult.Success, ErrorCodes.BLE_SUCCESS, "BLE_ERROR_SUCCESS"),
            new OpenResultMapping(OpenResult.Ignore, ErrorCodes.BLE_IGNORE, "BLE_ERROR_IGNORE"),
            new OpenResultMapping(OpenResult.Busy, ErrorCodes.BLE_BUSY, "BLE_ERROR_BUSY"),
            new OpenResultMapping(OpenResult.License, ErrorCodes.BLE_LICENSE, "BLE_ERROR_LICENSE"),
            new OpenResultMapping(OpenResult.BAExpiry, ErrorCodes.BLE_BAEXPIRY, "BLE_ERROR_BA_EXPIRY"),
            new OpenResultMapping(OpenResult.Connect, ErrorCodes.BLE_CONNECT, "BLE_ERROR_CONNECT"),
            new OpenResultMapping(OpenResult.ConnectTimeout, ErrorCodes.BLE_CONNECTTIMEOUT, "BLE_ERROR_CONNECT_TIMEOUT"),
            new OpenResultMapping(OpenResult.ConnectService, ErrorCodes.BLE_CONNECTSERVICE, "BLE_ERROR_CONNECT_SERVICE"),
            new OpenResultMapping(OpenResult.ConnectServiceTimeOut, ErrorCodes.BLE_CONNECTSERVICETIMEOUT, "BLE_ERROR_CONNECT_SERVICE_TIMEOUT"),
            new OpenResultMapping(OpenResult.ConnectCharacteristic, ErrorCodes.BLE_CONNECTCHARACTERISTIC, "BLE_ERROR_CONNECT_CHARACTERISTICS"),
            new OpenResultMapping(OpenResult.ConnectCharacteristicTimeOut, ErrorCodes.BLE_CONNECTCHARACTERISTICTIMEOUT, "BLE_ERROR_CONNECT_CHARACTERISTICS_TIMEOUT"),
            new OpenResultMapping(OpenResult.Read, ErrorCodes.BLE_READ, "BLE_ERROR_READ"),
            new OpenResultMapping(OpenResult.ReadTimeOut, ErrorCodes.BLE_READTIMEOUT, "BLE_ERROR_READ_TIMEOUT"),
            new OpenResultMapping(OpenResult.Write, ErrorCodes.BLE_WRITE, "BLE_ERROR_WRITE"),
            new OpenResultMapping(OpenResult.WriteTimeout, ErrorCodes.BLE_WRITETIMEOUT, "BLE_ERROR_WRITE_TIMEOUT"),
            new OpenResultMapping(OpenResult.Disconnect, ErrorCodes.BLE_DISCONNECT, "BLE_ERROR_DISCONNECT"),
            new OpenResultMapping(OpenResult.Geofencing, ErrorCodes.ACCESS_RULES_GEOFENCING, "ERROR_ACCESS_RULES_GEOFENCING"),
            new OpenResultMapping(OpenResult.GeofencingLocation, ErrorCodes.ACCESS_RULES_GEOFENCING_LOCATION, "ERROR_ACCESS_RULES_GEOFENCING_LOCATION"),
            new OpenResultMapping(OpenResult.GeofencingLocationFake, ErrorCodes.ACCESS_RULES_GEOFENCING_LOCATION_FAKE, "ERROR_ACCESS_RULES_GEOFENCING_LOCATION_FAKE"),
            new OpenResultMapping(OpenResult.Fail, ErrorCodes.BLE_FAIL, "BLE_ERROR_FAIL"),
            new OpenResultMapping(OpenResult.ResponseFailed, ErrorCodes.UNKNOWN, "BLE_ERROR_FAIL"),
            new OpenResultMapping(OpenResult.StartUpdate, ErrorCodes.BLE_START_UPDATE, ""),
            new OpenResultMapping(OpenResult.StopUpdate, ErrorCodes.BLE_STOP_UPDATE, ""),
            new OpenResultMapping(OpenResult.Passcode, ErrorCodes.PASSCODE, ""),
            new OpenResultMapping(OpenResult.LicenseAgreement, ErrorCodes.LICENSE_ACCEPT_REQUIRE, ""),
            new OpenResultMapping(OpenResult.Timeout, ErrorCodes.BLE_TIMEOUT, "BLE_ERROR_TIMEOUT"),
            new OpenResultMapping(OpenResult.WrongKey, ErrorCodes.BLE_WRONG_KEY, "BLE_ERROR_WRONG_KEY"),
            new OpenResultMapping(OpenResult.InvalidData, ErrorCodes.BLE_INVALID_DATA, "CREDENTIAL_DATA_INVALID"),
            new OpenResultMapping(OpenResult.InvalidCredential, ErrorCodes.BLE_INVALID_CREDENTIAL, "CREDENTIAL_INVALID"),
            new OpenResultMapping(OpenResult.Bio, ErrorCodes.ACCESS_RULES_BIO, "BUILDING_ACCESS_BIO_AUTHENTICATION_FAILED"),
            new OpenResultMapping(OpenResult.DeviceLocking, ErrorCodes.ACCESS_RULES_DEVICE_LOCKING, "ERROR_ACCESS_RULES_DEVICE_LOCKING"),
            new OpenResultMapping(OpenResult.PIVConnected, ErrorCodes.BLE_PIV_CONNECTED, "BUILDING_ACCESS_CONNECTED"),
            new OpenResultMapping(OpenResult.PIVDisconnected, ErrorCodes.BLE_PIV_DISCONNECTED, "BUILDING_ACCESS_DISCONNECTED")
        };

        /// <summary>
        /// An empty result can mean two things: the result has no row, or its row holds an empty
        /// message, as for Passcode. Callers cannot tell these apart from the return value.
        /// </summary>
        public static string GetBleErrorText(this OpenResult result)
        {
            var mapping = OpenResultsMapping.Where(m => m.Result == result).FirstOrDefault();
            return mapping == null ? string.Empty : mapping.Messgae;
        }

        /// <summary>
        /// Returns the enum code cast to int, or -1 when the result has no row. For example,
        /// ResponseFailed yields (int)ErrorCodes.UNKNOWN, not -1, because it has a row.
        /// </summary>
        public static int GetBleErrorCode(this OpenResult result)
        {
            var mapping = OpenResultsMapping.Where(m => m.Result == result).FirstOrDefault();
            return mapping == null ? -1 : (int)mapping.Code;
        }
    }
}
