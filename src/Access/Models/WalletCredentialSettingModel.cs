/*
 * Defines the nested setting objects that WalletCredentialSetting serializes. Each one pairs a
 * server value string or flag with a FIELD_PERMISSION text. Static dictionaries turn server
 * strings into enums or booleans. Unknown strings fall back to a fixed default instead of failing,
 * and enum values with no matching string write a fixed default string. AutoAuthenticate wraps a
 * list of AutoAuthenticateItem entries and exposes only the first as its value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

namespace com.cyrodor.Access.Models
{
    public class AccessFeedBack : BaseIdentity
    {
        /// <summary>
        /// Private, yet still read and written by Newtonsoft.Json because of the JsonProperty
        /// attribute.
        /// </summary>
        [JsonProperty("FIELD_PERMISSION")]
        private string FieldPermission { get; set; }
        [JsonProperty("ACCESS_FEEDBACK_VALUE")]
        public string AccessFeedback { get; set; } = "VIBRATE";
        [JsonIgnore]
        private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            {"EDITABLE", true},
            {"READONLY", false},
        };
        [JsonIgnore]
        private static readonly Dictionary<string, AccessFeedbackType> AccessFeedbackMap = new Dictionary<string, AccessFeedbackType>()
        {
            {"SILENT", AccessFeedbackType.Silent},
            {"VIBRATE", AccessFeedbackType.Vibrate},
            {"BUZZER_AND_VIBRATE", AccessFeedbackType.Buzzer},
        };

        /// <summary>
        /// The getter reads an unknown string, such as BEEP, as Silent. The setter looks up the key
        /// whose enum value matches. For an enum value missing from the map, FirstOrDefault returns
        /// a default pair with a null key, so VIBRATE is stored.
        /// </summary>
        public AccessFeedbackType Value
        {
            get => AccessFeedbackMap.TryGetValue(AccessFeedback, out AccessFeedbackType value) ? value : AccessFeedbackType.Silent;
            set => AccessFeedback = AccessFeedbackMap.FirstOrDefault(x => x.Value == value).Key ?? "VIBRATE";
        }

        /// <summary>
        /// A null permission counts as editable. EDITABLE gives true; READONLY and any other text
        /// give false.
        /// </summary>
        [JsonIgnore]
        public bool IsEditable => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;
    }

    public class AddToAppleWallet : BaseIdentity
    {
        [JsonProperty("ENABLE")]
        public bool Value { get; set; }

        [JsonProperty("FIELD_PERMISSION")]
        private string FieldPermission { get; set; }

        [JsonIgnore]
        private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            {"EDITABLE", true},
            {"READONLY", false},
        };

        /// <summary>
        /// Unlike the other permission pairs, this property also writes: true stores EDITABLE and
        /// false stores READONLY. The ENABLE flag in Value is left untouched.
        /// </summary>
        [JsonIgnore]
        public bool IsEnableAddToAppleWallet
        {
            get => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;
            set => FieldPermission = value ? "EDITABLE" : "READONLY";
        }
    }

    public class AntiPassBack : BaseIdentity
    {
        /// <summary>
        /// The starting value of 2 is also the fallback the setter uses.
        /// </summary>
        private double _value = 2;

        [JsonProperty ("ANTI_PASSBACK_VALUE")]
        public double Value
        {
            get => _value;
            set
            {
                // Accepts 0.5 to 30 inclusive. Anything else, for example 45, 0.2 or NaN, is
                // replaced by 2. Deserialization goes through this setter too, so out-of-range
                // JSON values never reach _value.
                if(value>=0.5 && value <= 30.0)
                    _value = value;
                else
                    _value = 2;
            }
        }

        /// <summary>
        /// Here the permission is public and defaults to EDITABLE, while ShakeToOpen's is private
        /// with the same default. AccessFeedBack, AddToAppleWallet and AutoAuthenticate start with
        /// a null permission, which IsEditable also reads as editable.
        /// </summary>
        [JsonProperty("FIELD_PERMISSION")]
        public string FieldPermission { get; set; } = "EDITABLE";

        [JsonIgnore]
        private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            {"EDITABLE", true},
            {"READONLY", false},
        };

        [JsonIgnore]
        public bool IsEditable => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;
    }

    public class ShakeToOpen : BaseIdentity
    {
        [JsonProperty("ENABLE")]
        public bool Value { get; set; }

        [JsonProperty("FIELD_PERMISSION")]
        private string FieldPermission { get; set; } = "EDITABLE";

        [JsonIgnore]
        private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            {"EDITABLE", true},
            {"READONLY", false},
        };

        [JsonIgnore]
        public bool IsEditable => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;
    }

    public class AutoAuthenticateItem : BaseIdentity
    {
        [JsonIgnore]
        private static readonly IReadOnlyDictionary<string, AutoAuthMode> AutoAuthenticateStatusMap = new Dictionary<string, AutoAuthMode>()
        {
            {"SCANNING", AutoAuthMode.Scanning},
            {"LEASHING", AutoAuthMode.Leashing},
            {"LEASHING_AND_SCANNING", AutoAuthMode.LeashingAndScanning},
            {"OFF", AutoAuthMode.Off},
        };

        [JsonProperty("VALUE")]
        public string Value { get; set; }

        [JsonIgnore]
        public AutoAuthMode Status
        {
            // Unknown text reads as Leashing. Writing an enum value that is missing from the map
            // stores LEASHING.
            get => AutoAuthenticateStatusMap.TryGetValue(Value, out AutoAuthMode value) ? value : AutoAuthMode.Leashing;
            set => Value = AutoAuthenticateStatusMap.FirstOrDefault(x => x.Value == value).Key ?? "LEASHING";
        }
    }

    public class AutoAuthenticate : BaseIdentity
    {
        [JsonProperty("FIELD_PERMISSION")]
        private string FieldPermission { get; set; }
        [JsonProperty("AUTO_AUTHENTICATE_VALUE")]
        public IList<AutoAuthenticateItem> AutoAuthenticateList { get; set; } = new List<AutoAuthenticateItem>();

        [JsonIgnore]
        private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            {"EDITABLE", true},
            {"READONLY", false},
        };

        [JsonIgnore]
        public bool IsEditable => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;

        [JsonIgnore]
        public AutoAuthMode Value
        {
            // A null or empty list reads as Leashing. Otherwise only the first item counts and any
            // later items are ignored.
            get => AutoAuthenticateList?.Count > 0 ? AutoAuthenticateList.First().Status : AutoAuthMode.Leashing;
            set
            {
                // Replaces the list instead of editing it, so after any write there is exactly one
                // item holding the new status.
                AutoAuthenticateList = new List<AutoAuthenticateItem>();
                var item = new AutoAuthenticateItem
                {
                    Status = value
                };

                AutoAuthenticateList.Add(item);
            }
        }
    }
}
