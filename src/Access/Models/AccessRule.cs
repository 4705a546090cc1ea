/*
 * Models an access rule and its nested actions, which are read from and written to a server by
 * key. AccessRule's fieldMap pairs server keys with properties on top of its base map, with
 * ACCESS_RULE_KEY filling the inherited ID. Its parseCustom reads the REQUIRE_PHONE_UNLOCKED flag
 * itself, so an unreadable value becomes false instead of failing the parse. AccessRuleActions
 * holds two flags, enable and require device biometrics, mapped the same way through its own
 * fieldMap.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models
{
    public class AccessRule : BaseIdentity
    {
        public const string ACCESS_RULE_KEY_API = "ACCESS_RULE_KEY";
        public const string ACTIONS_API = "ACTIONS";
        public const string ACTIVATION_METHOD_API = "ACTIVATION_METHOD";
        public const string BUILDING_ACCESS_KEY_API = "BUILDING_ACCESS_KEY";
        public const string BUILDING_SYSTEM_API = "BUILDING_SYSTEM_KEY";
        public const string CARD_SYSTEM_API = "CARD_SYSTEM_KEY";
        public const string DAY_OF_WEEK_API = "DAY_OF_WEEK";
        public const string DATES_API = "DATES";
        public const string GEOFENCING_API = "GEOFENCING";
        public const string LIMIT_API = "LIMIT";
        public const string TAG_API = "TAG";
        public const string TIME_SPAN_API = "TIME_SPAN";
        public const string TYPE_API = "TYPE";
        public const string PUSH_TO_OPEN_API = "PUSH_TO_OPEN";
        /// <summary>
        /// The server key is REQUIRE_PHONE_UNLOCKED while the property is OpenWhenDeviceUnlockOnly;
        /// fieldMap pairs them and parseCustom reads the key.
        /// </summary>
        public const string OPEN_WHEN_DEVICE_UNLOCK_API = "REQUIRE_PHONE_UNLOCKED";

        public AccessRuleActions Actions { get; set; }
        public ActivationMethod ActivationMethod { get; set; }
        public long BuildingAccessKey { get; set; }
        public long BuildingSystemKey { get; set; }
        public long CardSystemKey { get; set; }
        public GeoFencing Geofencing { get; set; }
        public string TimeSpan { get; set; }
        public string Tag { get; set; }
        public string Type { get; set; }
        public bool PushToOpen { get; set; }
        public bool OpenWhenDeviceUnlockOnly { get; set; }

        /// <summary>
        /// Extends the base map; GEOFENCING and ACTIONS map to properties whose types are models
        /// themselves.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[ACCESS_RULE_KEY_API] = "ID";
            mapping[ACTIVATION_METHOD_API] = "ActivationMethod";
            mapping[BUILDING_ACCESS_KEY_API] = "BuildingAccessKey";
            mapping[BUILDING_SYSTEM_API] = "BuildingSystemKey";
            mapping[CARD_SYSTEM_API] = "CardSystemKey";
            mapping[GEOFENCING_API] = "Geofencing";
            mapping[ACTIONS_API] = "Actions";
            mapping[TAG_API] = "Tag";
            mapping[TIME_SPAN_API] = "TimeSpan";
            mapping[TYPE_API] = "Type";
            mapping[PUSH_TO_OPEN_API] = "PushToOpen";
            mapping[OPEN_WHEN_DEVICE_UNLOCK_API] = "OpenWhenDeviceUnlockOnly";
            return mapping;
        }

        /// <summary>
        /// Reads REQUIRE_PHONE_UNLOCKED with false as the default, and also sets false if reading
        /// throws. Returning true keeps the base from handling this key again, while every other
        /// key goes to the base.
        /// </summary>
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, OPEN_WHEN_DEVICE_UNLOCK_API))
            {
                try
                {
                    OpenWhenDeviceUnlockOnly = jObj.GetBoolean(OPEN_WHEN_DEVICE_UNLOCK_API, false);
                }
                catch (System.Exception ex)
                {
                    // Ignore it
                    OpenWhenDeviceUnlockOnly = false;
                }
                
                return true;
            }

            return base.parseCustom(serverKey, jObj);
        }
    }

    /// <summary>
    /// Nested model under a rule's ACTIONS key; ENABLE fills Enabled and REQUIRE_DEVICE_BIO fills
    /// RequireDeviceBio.
    /// </summary>
    public class AccessRuleActions : Base
    {
        public const string ENABLE_API = "ENABLE";
        public const string REQUIRE_DEVICE_BIO_API = "REQUIRE_DEVICE_BIO";

        public bool Enabled { get; set; }
        public bool RequireDeviceBio { get; set; }


        protected override IDictionary<string, string> fieldMap()
        {
            var mapping = base.fieldMap();
            mapping[ENABLE_API] = "Enabled";
            mapping[REQUIRE_DEVICE_BIO_API] = "RequireDeviceBio";
            return mapping;
        }
    }
}
