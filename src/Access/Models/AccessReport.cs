/*
 * Models an access event report and its nested notes, which are exchanged with a server as JSON.
 * Each model class overrides fieldMap to pair server keys with property names on top of its base
 * map. Its toJsonCustom and parseCustom overrides handle the keys whose values need converting:
 * the error detail code, the sensor type, reader coordinates that arrive as strings, and the list
 * of other readers in the notes. AccessReportNotes keeps its coordinate strings and their parsed
 * doubles in step through its setters, and both use AccessReport.LocationStrToDouble.
 * AccessReportInfo holds the outcome of an open attempt as plain properties and is not mapped to
 * JSON here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using com.cyrodor.Access.Models.ModelsExtension;
using Newtonsoft.Json;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using static com.cyrodor.Access.Models.AccessReport;

namespace com.cyrodor.Access.Models
{
    public class AccessReport : UserIdentity
    {
        private const string NO_VALUE = "No value";

        /// <summary>
        /// Server keys for the report's fields; fieldMap pairs most of them with property names,
        /// while parseCustom and toJsonCustom handle the ones that need conversion.
        /// </summary>
        public const string ACCESS_REPORT_KEY_API = "ACCESS_REPORT_KEY";
        public const string APP_VERSION_KEY_API = "APP_VERSION";
        public const string BATTERY_LEVEL_KEY_API = "BATTERY_LEVEL";
        public const string BLE_MODE_KEY_API = "BLE_MODE";
        public const string BUILDING_ACCESS_KEY_API = "BUILDING_ACCESS_KEY";
        public const string NOTES_API = "NOTES";
        public const string READER_KEY_API = "READER_KEY";
        public const string REQUEST_API = "REQUEST";
        public const string RESPONSE_API = "RESPONSE";
        public const string SERIAL_NUMBER_API = "SERIAL_NUMBER";
        public const string TIMESTAMP_API = "TIMESTAMP";
        public const string STATUS_API = "STATUS";
        public const string SENSOR_TYPE_API = "SENSOR_TYPE";
        // Convert [double] -> [string] manually => Don't use KeyMapping
        public const string READER_LOCATION_LATITUDE_API = "READER_LOCATION_LATITUDE";
        public const string READER_LOCATION_LONGITUDE_API = "READER_LOCATION_LONGITUDE";
        public const string TRANSACTION_ID_API = "TRANSACTION_ID";
        public const string ALERT_NOTIFICATION_API = "ALERT_NOTIFICATION";
        public const string ERROR_DETAIL_API = "ERROR_DETAIL";
        public const string DEVICE_ACCESS_API = "DEVICE_ACCESS";
        /// <summary>
        /// Value constants rather than server keys: a request marker and device access kinds.
        /// </summary>
        public const string REQUEST_NA = "NA";
        public const string DEVICE_ACCESS_HCE = "DF_HCE";
        public const string DEVICE_ACCESS_PHONE_BLE = "PHONE_BLE";

        public string AppVersion { get; set; }
        public int BatteryLevel { get; set; }
        /// <summary>
        /// Defaults to true until a caller or the parsed BLE_MODE key sets it.
        /// </summary>
        public bool BLEMode { get; set; } = true;
        public long BuildingAccessID { get; set; }
        public AccessReportNotes Notes { get; set; }
        /// <summary>
        /// Kept out of Newtonsoft serialization; the READER_KEY mapping fills ReaderID instead.
        /// </summary>
        [JsonIgnore]
        [DataMember(Name = "READER")]
        public Reader Reader { get; set; }
        public long ReaderID { get; set; }
        public SensorType SensorType { get; set; }
        [DataMember(Name = "READER_LOCATION_LONGITUDE")]
        public double ReaderLocationLatitude { get; set; }
        [DataMember(Name = "READER_LOCATION_LATITUDE")]
        public double ReaderLocationLongitude { get; set; }
        [DataMember(Name = "READER_NAME")]
        public string ReaderName { get; set; }
        [DataMember(Name = "READER_DESCRIPTION")]
        public string ReaderDescription { get; set; }
        public string Request { get; set; }
        public string Response { get; set; }
        public string SerialNumber { get; set; }
        [DataMember(Name = "HARDWARE_TYPE")]
        public int HardwareType { get; set; } = -1;
        /// <summary>
        /// Filled from DEVICE_ACCESS both through fieldMap and by the explicit assignment in
        /// parseCustom.
        /// </summary>
        public string DeviceAccesss { get; set; }
        public bool Status { get; set; }
        public long Timestamp { get; set; }
        /// <summary>
        /// toJsonCustom sends this as its integer code, or as an empty string for code 0.
        /// </summary>
        public OpenResult ErrorDetails { get; set; }
        [JsonIgnore]
        public string StatusString => Status ? "Success" : "Failed";
        public long TransactionId { get; set; }
        [JsonIgnore]
        public string UserAvatarAbsolutePath { get; set; } = string.Empty;
        [JsonIgnore]
        public User User { get; set; }
        [JsonIgnore]
        public AlertNotification NotificationMessage { get; set; }

        /// <summary>
        /// Request, Response and SerialNumber start as the NO_VALUE text, so a report that never
        /// sets them carries that text rather than null.
        /// </summary>
        public AccessReport()
        {
            Request = NO_VALUE;
            Response = NO_VALUE;
            SerialNumber = NO_VALUE;
        }

        // A report that only carries an identity and a time (the event log's placeholder row).
        public AccessReport(TimestampIdentity identity) : this()
        {
            // The : this() call has already set the NO_VALUE defaults, so only the ID and time are
            // copied from the identity.
            ID = identity.ID;
            Timestamp = identity.Timestamp;
        }

        /// <summary>
        /// Starts from the base class map and adds this report's keys; ACCESS_REPORT_KEY fills the
        /// inherited ID. The reader coordinate keys are not mapped and are read by parseCustom
        /// instead.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            var rs = base.fieldMap();

            rs[ACCESS_REPORT_KEY_API] = "ID";
            rs[APP_VERSION_KEY_API] = "AppVersion";
            rs[BATTERY_LEVEL_KEY_API] = "BatteryLevel";
            rs[BLE_MODE_KEY_API] = "BLEMode";
            rs[SENSOR_TYPE_API] = "SensorType";
            rs[BUILDING_ACCESS_KEY_API] = "BuildingAccessID";
            rs[READER_KEY_API] = "ReaderID";
            rs[SERIAL_NUMBER_API] = "SerialNumber";
            rs[STATUS_API] = "Status";
            rs[REQUEST_API] = "Request";
            rs[RESPONSE_API] = "Response";
            rs[NOTES_API] = "Notes";
            rs[TIMESTAMP_API] = "Timestamp";
            rs[TRANSACTION_ID_API] = "TransactionId";
            rs[ALERT_NOTIFICATION_API] = "NotificationMessage";
            rs[ERROR_DETAIL_API] = "ErrorDetails";
            rs[DEVICE_ACCESS_API] = "DeviceAccesss";

            return rs;
        }

        /// <summary>
        /// Writes ERROR_DETAIL itself and returns true, so the base is not called for that key;
        /// every other key goes to the base.
        /// </summary>
        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            if (string.Equals(key, ERROR_DETAIL_API))
            {
                // Code 0 is sent as an empty string and any other code as its decimal digits; for
                // example, a code of 12 becomes "12".
                var result = (int)ErrorDetails == 0 ? string.Empty : string.Format("{0}", (int)ErrorDetails);
                jObj.Put(ERROR_DETAIL_API, result);
                return true;
            }

            return base.toJsonCustom(key, jObj);
        }

        /// <summary>
        /// ERROR_DETAIL is handled entirely here and returns true without calling the base. Every
        /// other key goes to the base first, and the base's result is what this method returns,
        /// with the sensor type, coordinates and device access overwritten afterwards.
        /// </summary>
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, ERROR_DETAIL_API))
            {
                // The value is accepted either as a bare code or with the code inside parentheses
                // among other text.
                var index = jObj.GetString(serverKey);

                // Takes the text between the first "(" and the first ")"; for example, "Denied
                // (12)" gives "12". If ")" comes before "(", the string is left whole.
                if (index.Contains("(") && index.Contains(")"))
                {
                    var start = index.IndexOf("(");
                    var end = index.IndexOf(")");

                    if (start < end)
                    {
                        index = index.Substring(start + 1, end - start - 1);
                    }
                }

                Log.Debug("AccessReport model", "ErrorDetail value: " + index);
                // An empty value leaves ErrorDetails as it was. A non-integer such as "abc" throws
                // in Convert.ToInt32 and is mapped to OpenResult.Unknow.
                if (!string.IsNullOrEmpty(index))
                {
                    try
                    {
                        // An integer with no named OpenResult member is still cast and kept as
                        // that number.
                        ErrorDetails = (OpenResult)Convert.ToInt32(index);

                    }
                    catch (Exception ex)
                    {
                        Log.Exception("AccessReport model", "Not found value: " + index + " for ErrorDetails. Try to map to UNKNOW", ex);
                        ErrorDetails = OpenResult.Unknow;
                    }
                }

                return true;
            }

            // The base runs before the overrides below, so their values win over whatever the base
            // assigned for the same key.
            var rs = base.parseCustom(serverKey, jObj);

            if (string.Equals(serverKey, SENSOR_TYPE_API))
            {
                var typeStr = jObj.GetString(SENSOR_TYPE_API);
                // SensorTypeConverter.From turns the server's text into the enum.
                SensorType = SensorTypeConverter.From(typeStr);
                return rs;
            }

            // Coordinates arrive as strings and go through LocationStrToDouble, so a missing or
            // unparsable value becomes 0.
            if (string.Equals(serverKey, READER_LOCATION_LATITUDE_API))
            {
                var value = jObj.GetString(READER_LOCATION_LATITUDE_API);
                ReaderLocationLongitude = LocationStrToDouble(value);
                return rs;
            }

            if (string.Equals(serverKey, READER_LOCATION_LONGITUDE_API))
            {
                var value = jObj.GetString(READER_LOCATION_LONGITUDE_API);
                ReaderLocationLatitude = LocationStrToDouble(value);
                return rs;
            }

            // Assigns the raw string, then falls through to return the base's result.
            if (string.Equals(serverKey, DEVICE_ACCESS_API))
            {
                DeviceAccesss = jObj.GetString(DEVICE_ACCESS_API);
            }

            return rs;
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Any, so "47.37" gives 47.37 and a
        /// comma counts as a group separator ("47,37" gives 4737). Any value that fails to parse,
        /// including null, gives 0.
        /// </summary>
        public static double LocationStrToDouble(string locStr)
        {
            double rsl;
            if (double.TryParse(locStr, NumberStyles.Any, CultureInfo.InvariantCulture, out rsl))
                return rsl;
            return 0;
        }
    }

    /// <summary>
    /// Filled from the report's NOTES key; holds the action, reader, user, BLE statistics, security
    /// flags and the coordinates.
    /// </summary>
    public class AccessReportNotes : Base
    {
        public const string ACTION_API = "ACTION";
        public const string BLE_STATS_API = "BLE_STATS";
        public const string LOCATION_LATITUDE_API = "LOCATION_LATITUDE";
        public const string LOCATION_LONGTITUDE_API = "LOCATION_LONGTITUDE";
        /// <summary>
        /// The constant's value is also its own server key, and only toJsonCustom writes it.
        /// </summary>
        public const string OTHER_PELRIRIO_API = "OTHER_PELRIRIO_API";
        public const string READER_NAME_API = "READER_NAME";
        public const string RSSI_API = "RSSI";
        public const string REQUEST_TYPE_API = "REQUEST_TYPE";
        public const string USER_NAME_API = "USER_NAME";
        public const string AUTHENTICATION = "AUTHENTICATION";
        public const string CARD_AUTHENTICATION = "CARD_AUTHENTICATION";
        public const string ENCRYPTION = "ENCRYPTION";
        public const string SIGNING = "SIGNING";

        public string Action { get; set; }
        public string BleStats { get; set; }
        public bool Authentication { get; set; }
        public bool CardAuthentication { get; set; }
        public bool Encryption { get; set; }
        public bool Signing { get; set; }
        public string Location
        {
            get { return "@" + LocationLatitude + ", @" + LocationLongtitude; }
        }

        private string iLat = string.Empty;
        public string LocationLatitude
        {
            // Readable only inside the class, through Location; outside code reads
            // ParsedLocationLatitude.
            private get { return iLat; }
            set
            {
                // Strips every "@" so a value produced by Location reads back correctly, turns
                // null or whitespace into "0", and updates the parsed double in the same step.
                iLat = value?.Replace("@", "");
                iLat = string.IsNullOrWhiteSpace(value) ? "0" : iLat;
                ParsedLocationLatitude = LocationStrToDouble(iLat);
            }
        }

        /// <summary>
        /// Stays 0 until LocationLatitude is set, and is 0 for text that does not parse.
        /// </summary>
        public double ParsedLocationLatitude { get; private set; }

        private string iLong = string.Empty;
        public string LocationLongtitude
        {
            private get { return iLong; }
            set
            {
                // Handled the same way as LocationLatitude; for example, "@8.5" becomes "8.5" and
                // 8.5.
                iLong = value?.Replace("@", "");
                iLong = string.IsNullOrWhiteSpace(value) ? "0" : iLong;
                ParsedLocationLongtitude = LocationStrToDouble(iLong);
            }
        }
        public double ParsedLocationLongtitude { get; private set; }

        /// <summary>
        /// Written only through toJsonCustom; nothing in this class parses it back.
        /// </summary>
        public IList<Reader> OtherPelririo { get; set; }
        public string ReaderName { get; set; }
        public string RSSI { get; set; }
        public string RequestType { get; set; }
        public string UserName { get; set; }

        public AccessReportNotes() { }

        /// <summary>
        /// Both constructors go through initialize so that the coordinate setters run.
        /// </summary>
        public AccessReportNotes(string readerName, string action, string userName, double latitude, double longtitude)
        {
            initialize(readerName, action, userName, latitude, longtitude);
        }

        public AccessReportNotes(string readerName, string action, string userName, double latitude,
            double longtitude, string stats, IList<Reader> readers)
        {
            initialize(readerName, action, userName, latitude, longtitude, stats, readers);
        }

        /// <summary>
        /// RSSI maps to the property of the same name. OTHER_PELRIRIO is given the base's
        /// CUSTOM_FIELD_API instead of a property name, and toJsonCustom writes it.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[ACTION_API] = "Action";
            mapping[BLE_STATS_API] = "BleStats";
            mapping[LOCATION_LATITUDE_API] = "LocationLatitude";
            mapping[LOCATION_LONGTITUDE_API] = "LocationLongtitude";
            mapping[READER_NAME_API] = "ReaderName";
            mapping[RSSI_API] = RSSI_API;
            mapping[REQUEST_TYPE_API] = "RequestType";
            mapping[USER_NAME_API] = "UserName";
            mapping[AUTHENTICATION] = "Authentication";
            mapping[CARD_AUTHENTICATION] = "CardAuthentication";
            mapping[ENCRYPTION] = "Encryption";
            mapping[SIGNING] = "Signing";
            mapping[OTHER_PELRIRIO_API] = CUSTOM_FIELD_API;

            return mapping;
        }

        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            // Get custom PELRIRIO_READERS field (PELRIRIO libary models)
            if (string.Equals(key, OTHER_PELRIRIO_API))
            {
                // A null or empty list writes nothing but still returns true, so the base never
                // handles this key.
                if (OtherPelririo != null && OtherPelririo.Count > 0)
                {
                    var pelririoReaders = new JSONArray();
                    foreach (Reader reader in OtherPelririo)
                    {
                        var item = new JSONObject();
                        // Each reader becomes an object with its serial under SERIAL_NUMBER
                        // (AccessReport's constant, via the static import) and its name under
                        // NAME.
                        item.Put(SERIAL_NUMBER_API, reader.Serial);
                        item.Put("NAME", reader.GetName());
                        pelririoReaders.Put(item);
                    }
                    jObj.Put(OTHER_PELRIRIO_API, pelririoReaders);
                }
                return true;
            }

            return base.toJsonCustom(key, jObj);
        }

        /// <summary>
        /// stats and readers default to null when the five-argument constructor calls this.
        /// </summary>
        private void initialize(string readerName, string action,
            string userName, double latitude, double longtitude, string stats = null, IList<Reader> readers = null)
        {
            Action = action;
            ReaderName = readerName;
            UserName = userName;
            // Formatted with en-US so the decimal mark is "."; for example, 47.5 gives "47.5",
            // which the setter's invariant parse reads back.
            LocationLatitude = latitude.ToString(new System.Globalization.CultureInfo("en-US"));
            LocationLongtitude = longtitude.ToString(new System.Globalization.CultureInfo("en-US"));
            BleStats = stats;
            OtherPelririo = readers;
        }
    }

    /// <summary>
    /// Nested model under the report's ALERT_NOTIFICATION key, carrying one MESSAGE text that
    /// defaults to empty.
    /// </summary>
    public class AlertNotification : Base
    {
        public const string MESSAGE_API = "MESSAGE";

        public string Message { get; set; } = string.Empty;

        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[MESSAGE_API] = "Message";

            return mapping;
        }
    }

    /// <summary>
    /// Outcome of an open attempt, kept as plain properties with no JSON mapping here.
    /// </summary>
    public class AccessReportInfo
    {
        public bool Status { get; set; }
        public string OpenDoorRequest { get; set; }
        public byte KeyType { get; set; }
        public string Action { get; set; }
        public string RequestType { get; set; } = string.Empty;
        /// <summary>
        /// Starts at -1 and is not set by the constructor, so only the property setter changes it.
        /// </summary>
        public long TransactionId { get; set; } = -1;
        public OpenResult OpenResult { get; set; }
        public bool BleMode { get; set; } = true;

        public AccessReportInfo() { }

        /// <summary>
        /// The optional arguments default to key type 0, an empty request type, OpenResult.Success
        /// and BLE mode on.
        /// </summary>
        public AccessReportInfo(bool status, string openDoorRequest, string action, byte keyType = 0, 
            string requestType = "", OpenResult openResult = OpenResult.Success, bool bleMode = true)
        {
            Status = status;
            OpenDoorRequest = openDoorRequest;
            Action = action;
            KeyType = keyType;
            RequestType = requestType;
            OpenResult = openResult;
            BleMode = bleMode;
        }
    }
}
