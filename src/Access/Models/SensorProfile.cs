/*
 * Holds the JSON-backed models for sensor profiles and sensor configuration templates, plus a
 * converter between sensor-type strings and the SensorType enum. Both models extend Base: fieldMap
 * maps JSON keys to property names, and parseCustom decodes values by hand, such as a hex-encoded
 * protobuf configuration, a comma-separated location and a nested building-system object.
 * SensorProfile also keeps a process-wide, lock-guarded list of profiles. all() loads that list
 * from the reader manager when it is empty, where(...).findFirst() queries it by property name
 * through reflection, and checkConfigUpdate compares configurations by their protobuf bytes.
 */
namespace com.cyrodor.Access.Models
{
	using com.cyrodor.Access.CoreUtils;
	using Cyrodor.ZalleRix.CardSimLib.Proto;
	using Cyteno.Core.JSON;
	using System;
	using System.Collections.Generic;
	using System.IO;

    public class SensorProfile : Base
    {
		#region SECTION: Protected

		/// <summary>
		/// JSON key names as the server sends them. fieldMap links some of them to properties, and
		/// parseCustom reads others, including DOMAIN, BUILDING_SYSTEM_KEY, CARD_SYSTEM_KEY,
		/// SDK_CONFIG and ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION inside the BUILDING_SYSTEM
		/// object.
		/// </summary>
		protected const string SENSOR_PROFILE_KEY_API = "SENSOR_PROFILE_KEY";
        protected const string WIFI_PROFILE_KEY_API = "WIFI_PROFILE_KEY";
        protected const string SENSOR_PROFILE_NAME_API = "SENSOR_PROFILE_NAME";
        protected const string SENSOR_PROFILE_DESCRIPTION_API = "SENSOR_PROFILE_DESCRIPTION";
        protected const string DEVICE_TYPE_API = "DEVICE_TYPE";
        protected const string SENSOR_TYPE_API = "SENSOR_TYPE";
        protected const string SENSOR_CONF_TEMPLATE_KEY_API = "SENSOR_CONF_TEMPLATE_KEY";
        protected const string ALLOW_SELF_UPDATE_API = "ALLOW_SELF_UPDATE";
        protected const string CONFIGURATIONS_API = "CONFIGURATIONS";
        protected const string LOCATION_CONFIGURATION_API = "LOCATION_CONFIGURATION";
        protected const string SHIPPING_ADDRESS_API = "SHIPPING_ADDRESS";
        protected const string BUILDING_SYSTEM_API = "BUILDING_SYSTEM";
        protected const string BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";
        protected const string CARD_SYSTEM_KEY_API = "CARD_SYSTEM_KEY";
        protected const string DOMAIN_API = "DOMAIN";
        protected const string SDK_CONFIG_API = "SDK_CONFIG";
        protected const string CREATED_DATE_API = "CREATED_DATE";
        protected const string B_L_E_SELF_ENROLLMENT_API = "B_L_E_SELF_ENROLLMENT";
		protected const string PRIMARY_CONTACT_KEY_API = "PRIMARY_CONTACT_KEY";
		protected const string SECONDARY_CONTACT_KEY_API = "SECONDARY_CONTACT_KEY";
        protected const string ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION_API = "ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION";

        #endregion

        #region Section: Public
        public long SensorProfileKey { get; set; }

        public long WifiProfileKey { get; set; }

        public long ConfigurationTemplateKey { get; set; }

        public long CardSystemKey { get; set; }

        public long BuildingSystemKey { get; set; }

        public string SensorProfileName { get; set; }

        public string SensorProfileDescription { get; set; }

        /// <summary>
        /// Stays -1 until a DEVICE_TYPE value is parsed into it.
        /// </summary>
        public int HardwareType { get; set; } = -1;

        public SensorType SensorType { get; set; }

        public string ShippingAddress { get; set; }

        public bool BLESelfEnrollment { get; set; }

        public IList<SDKConfig> SDKConfigurations { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// -1 holds until PRIMARY_CONTACT_KEY or SECONDARY_CONTACT_KEY supplies a contact.
        /// </summary>
        public long PrimaryContactID { get; set; } = -1;

		public long SecondaryContactID { get; set; } = -1;

        public bool AllowCustomerDeviceNumberAllocation { get; set; }

        /// <summary>
        /// Starts as an empty Configuration rather than null. parseCustom replaces it only when a
        /// non-empty CONFIGURATIONS string arrives.
        /// </summary>
        public Cyrodor.ZalleRix.CardSimLib.Proto.Configuration OneConfigData { get; set; } = new Cyrodor.ZalleRix.CardSimLib.Proto.Configuration();

        public bool AllowSelfUpdate { get; set; } = true;

        #endregion

        #region Section: Location & Shipping
        public double LocationLatitude { get; set; }

        public double LocationLongtitude { get; set; }

        #endregion

        #region Section: Constructors
        public SensorProfile() : base()
        { }

        /// <summary>
        /// The property initializers run before Parse, so HardwareType, the contact IDs,
        /// AllowSelfUpdate and OneConfigData keep their defaults for anything the JSON does not
        /// set.
        /// </summary>
        public SensorProfile(JSONObject json)
            : this()
        {
            this.Parse(json);
        }
        #endregion

        #region Section: Parsing - Base implementation

        /// <summary>
        /// Extends the base map. Each value is the name of the property that receives the JSON key.
        /// Keys mapped to CUSTOM_FIELD_API are the ones this class decodes itself in parseCustom.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> map = base.fieldMap();

            map[SensorProfile.SENSOR_PROFILE_KEY_API] = "SensorProfileKey";
            map[SensorProfile.WIFI_PROFILE_KEY_API] = "WifiProfileKey";
            map[SensorProfile.SENSOR_CONF_TEMPLATE_KEY_API] = "ConfigurationTemplateKey";
            map[SensorProfile.BUILDING_SYSTEM_API] = CUSTOM_FIELD_API;
            map[SensorProfile.SENSOR_PROFILE_NAME_API] = "SensorProfileName";
            map[SensorProfile.DEVICE_TYPE_API] = "HardwareType";
            map[SensorProfile.SENSOR_TYPE_API] = "SensorType";
            map[SensorProfile.SENSOR_PROFILE_DESCRIPTION_API] = "SensorProfileDescription";
            map[SensorProfile.CONFIGURATIONS_API] = "OneConfigData";
            map[SensorProfile.LOCATION_CONFIGURATION_API] = CUSTOM_FIELD_API;
            map[SensorProfile.SHIPPING_ADDRESS_API] = "ShippingAddress";
            map[SensorProfile.B_L_E_SELF_ENROLLMENT_API] = "BLESelfEnrollment";
			map[SensorProfile.PRIMARY_CONTACT_KEY_API] = "PrimaryContactID";
			map[SensorProfile.SECONDARY_CONTACT_KEY_API] = "SecondaryContactID";
			map[SensorProfile.ALLOW_SELF_UPDATE_API] = "AllowSelfUpdate";

			return map;
        }

        /// <summary>
        /// Returns true when the key was handled here, even if nothing was assigned. Any other key
        /// goes to the base implementation.
        /// </summary>
        protected override bool parseCustom(string key, JSONObject json)
        {
            if (string.Equals(key, SensorProfile.CONFIGURATIONS_API))
            {
                // A missing or null string becomes empty, so OneConfigData keeps its current value
                // and the key still counts as handled.
                var confStr = json.GetString(SensorProfile.CONFIGURATIONS_API) ?? string.Empty;

                if (!string.IsNullOrEmpty(confStr))
                {
                    // The string is turned into bytes and read as a protobuf Configuration
                    // message. A malformed value fails inside these calls.
                    var byteArr = confStr.HexStringToByteArray();
                    OneConfigData = ProtoBuf.Serializer.Deserialize<Cyrodor.ZalleRix.CardSimLib.Proto.Configuration>(new MemoryStream(byteArr));
                }

                return true;
            }
            else if (string.Equals(key, SensorProfile.SENSOR_TYPE_API))
            {
                // SensorTypeConverter never throws here; unknown or empty strings give
                // SensorType.NOT_SET.
                this.SensorType = SensorTypeConverter.From(json.GetString(SensorProfile.SENSOR_TYPE_API));
                return true;
            }
            else if (string.Equals(key, SensorProfile.LOCATION_CONFIGURATION_API))
            {
                var locStr = json.GetString(SensorProfile.LOCATION_CONFIGURATION_API);
                // Example: "@12.5,-3.25,0" loses its "@", splits into three parts, and sets
                // latitude 12.5 and longitude -3.25. A two-part string such as "12.5,-3.25" fails
                // the length check and leaves both coordinates unchanged.
                var locArr = locStr.Replace("@", "").Split(',');
                if (locArr.Length > 2)
                {
                    this.LocationLatitude = AccessReport.LocationStrToDouble(locArr[0]);
                    this.LocationLongtitude = AccessReport.LocationStrToDouble(locArr[1]);
                }
                return true;
            }
            else if (string.Equals(key, SensorProfile.BUILDING_SYSTEM_API))
            {
                // Each inner field is assigned only when present, so fields missing from the
                // nested object keep their earlier values. A missing BUILDING_SYSTEM object
                // changes nothing.
                var buildingSystemJsn = json.GetJSONObject(SensorProfile.BUILDING_SYSTEM_API, null);
                if (buildingSystemJsn != null)
                {
                    if (buildingSystemJsn.Has(SensorProfile.DOMAIN_API))
                        this.Domain = buildingSystemJsn.GetString(SensorProfile.DOMAIN_API);

                    if (buildingSystemJsn.Has(SensorProfile.BUILDING_SYSTEM_KEY_API))
                        this.BuildingSystemKey = buildingSystemJsn.GetLong(SensorProfile.BUILDING_SYSTEM_KEY_API, 0);

                    if (buildingSystemJsn.Has(SensorProfile.CARD_SYSTEM_KEY_API))
                        this.CardSystemKey = buildingSystemJsn.GetLong(SensorProfile.CARD_SYSTEM_KEY_API, 0);

                    if (buildingSystemJsn.Has(SensorProfile.SDK_CONFIG_API))
                    {
                        var sdkConfigJsnArr = buildingSystemJsn.GetJSONArray(SensorProfile.SDK_CONFIG_API, null);
                        // genericParse turns each element of the SDK_CONFIG array into an
                        // SDKConfig, and the result replaces the whole SDKConfigurations list.
                        this.SDKConfigurations = genericParse<SDKConfig>(sdkConfigJsnArr);
                    }

                    if (buildingSystemJsn.Has(SensorProfile.ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION_API))
                        this.AllowCustomerDeviceNumberAllocation = buildingSystemJsn.GetBoolean(SensorProfile.ALLOW_CUSTOMER_DEVICE_NUMBER_ALLOCATION_API, false);
                }

                return true;
            }
            else
            {
                return base.parseCustom(key, json);
            }
        }

        #endregion

        #region The local set of sensor profiles (ReaderService; filled from ReaderManager's server calls)

        /// <summary>
        /// Resolves to the property name "CardSystemKey", which is the form where(...) expects, as
        /// in where(KEY_CARD_SYSTEM_KEY, someKey).findFirst().
        /// </summary>
        public const string KEY_CARD_SYSTEM_KEY = nameof(CardSystemKey);
        public const string KEY_CARD_SYSTEM = "CARD_SYSTEM";

        /// <summary>
        /// When the profile last changed on the server.
        /// </summary>
        public long profileUpdatedAt { get; set; }

        /// <summary>
        /// The profile's key under the name SensorProfileViewerPaging reads.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long Key => SensorProfileKey;

        /// <summary>
        /// The serial number of the one sensor the profile belongs to, empty for a shared profile
        /// (SensorProfileViewerPaging keeps such profiles apart: hardware type -1).
        /// </summary>
        public string SerNo { get; set; }

        /// <summary>
        /// One list shared by every caller in the process. Reads and writes lock on the list
        /// itself.
        /// </summary>
        private static readonly List<SensorProfile> kept = new List<SensorProfile>();

        public static void keep(SensorProfile profile)
        {
            lock (kept)
            {
                // Removing by key before adding keeps at most one entry per SensorProfileKey. The
                // newer profile replaces the old one and moves to the end of the list.
                kept.RemoveAll(p => p.SensorProfileKey == profile.SensorProfileKey);
                kept.Add(profile);
            }
        }

        public static void keepAll(IList<SensorProfile> profiles)
        {
            lock (kept)
            {
                kept.Clear();
                // A null argument empties the set instead of failing.
                kept.AddRange(profiles ?? new List<SensorProfile>());
            }
        }

        /// <summary>
        /// The local set; when it is empty it is first fetched for the active user.
        /// </summary>
        public static async System.Threading.Tasks.Task<IList<SensorProfile>> all()
        {
            // Only an empty set triggers a fetch, so a fetch that returns no profiles leads to
            // another fetch on the next call.
            if (kept.Count == 0)
            {
                keepAll(await Platform.ManagerRegistry.Readers.GetSensorProfiles(Platform.ManagerRegistry.Users.GetActiveUser()));
            }
            lock (kept)
            {
                // Returns a copy, so callers can iterate it while keep or keepAll change the
                // shared list.
                return new List<SensorProfile>(kept);
            }
        }

        /// <summary>
        /// The key is a C# property name, such as the value of KEY_CARD_SYSTEM_KEY, and not a JSON
        /// key.
        /// </summary>
        public static SensorProfileQuery where(string key, object value) => new SensorProfileQuery(key, value);

        /// <summary>
        /// Whether the profile's readers are HID R modules (as a reader built from the profile
        /// tells).
        /// </summary>
        public bool isAccessRModule() => com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions.IsHidRModule(Reader.createBpBySensorProfile(this));

        /// <summary>
        /// Whether the profile's configuration differs from the one read from the reader.
        /// </summary>
        public bool checkConfigUpdate(com.cyrodor.Access.BL.Models.PelririoTransportContext<Cyrodor.ZalleRix.CardSimLib.Proto.Configuration> current)
        {
            // Both sides are compared as protobuf byte sequences, and a null current context or
            // null data counts as an empty sequence. The method returns true when the bytes
            // differ.
            return !System.Linq.Enumerable.SequenceEqual(serialize(OneConfigData), serialize(current?.data));
        }

        private static byte[] serialize(Cyrodor.ZalleRix.CardSimLib.Proto.Configuration configuration)
        {
            if (configuration == null)
            {
                return new byte[0];
            }
            using (var stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, configuration);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Lazy query over the shared list. The property is looked up once in the constructor, and
        /// matching happens only when findFirst runs.
        /// </summary>
        public class SensorProfileQuery
        {
            private readonly System.Reflection.PropertyInfo property;
            private readonly object value;

            public SensorProfileQuery(string key, object value)
            {
                property = typeof(SensorProfile).GetProperty(key);
                this.value = value;
            }

            public SensorProfile findFirst()
            {
                lock (kept)
                {
                    // Each profile's property value is converted to the runtime type of the query
                    // value before Equals. For example, where("SensorProfileKey", 42) converts the
                    // long 42 to the int 42 and matches it. The first match in list order wins;
                    // with no match the result is null.
                    return kept.Find(p => Equals(Convert.ChangeType(property.GetValue(p), value.GetType()), value));
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// JSON model of a sensor configuration template. Its SENSOR_CONF_TEMPLATE_KEY is the same JSON
    /// key that SensorProfile maps to ConfigurationTemplateKey.
    /// </summary>
    public class SensorTemplate : Base
    {
        #region SECTION: Protected

        protected const string SENSOR_CONF_TEMPLATE_KEY_API = "SENSOR_CONF_TEMPLATE_KEY";
        protected const string SENSOR_TEMPALTE_NAME_API = "NAME";
        protected const string SENSOR_TEMPLATE_DESCRIPTION_API = "DESCRIPTION";

        #endregion

        #region Section: Public
        public long SensorTemplateKey { get; set; }

        public string SensorTemplateName { get; set; }

        public string SensorTemplateDescription { get; set; }

        #endregion

        #region Section: Constructors
        public SensorTemplate() : base()
        { }

        public SensorTemplate(JSONObject json)
            : this()
        {
            this.Parse(json);
        }

        #endregion

        #region Section: Parsing - Base implementation

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> map = base.fieldMap();

            map[SensorTemplate.SENSOR_CONF_TEMPLATE_KEY_API] = "SensorTemplateKey";
            map[SensorTemplate.SENSOR_TEMPALTE_NAME_API] = "SensorTemplateName";
            map[SensorTemplate.SENSOR_TEMPLATE_DESCRIPTION_API] = "SensorTemplateDescription";

            return map;
        }
        #endregion



    }

    /// <summary>
    /// Translates between the server's sensor-type strings and SensorType by enum member name.
    /// </summary>
    public static class SensorTypeConverter
    {
        public static SensorType From(string value)
        {
            // NOT_SET is the result for null, empty or unparsable input.
            SensorType sensorType = SensorType.NOT_SET;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Enum.Parse is case-sensitive and also accepts numeric strings, so "7" yields
                    // the value 7 even when no member has that value.
                    sensorType = (SensorType)Enum.Parse(typeof(SensorType), value);
                }
            }
            catch (Exception exp)
            {
                // A failed parse is logged at debug level with the raw value and then as an
                // exception. The caller still gets NOT_SET.
                Cyteno.Core.Services.Log.Debug(nameof(SensorTypeConverter), "New sensor type from server: "+value);
                Cyteno.Core.Services.Log.Exception(nameof(SensorTypeConverter), "From convert exception", exp);
            }
            return sensorType;
        }

        /// <summary>
        /// Gives back the member name, which From turns into the same value again for every named
        /// member.
        /// </summary>
        public static string To(SensorType type)
        {
            return type.ToString();
        }
    }

    
}
