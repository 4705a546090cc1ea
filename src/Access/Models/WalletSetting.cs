/*
 * Holds a user's wallet-wide settings and works with two parsers. fieldMap and parseCustom serve
 * the BaseIdentity JSONObject parsing. The nested AutoStartNearSensor and AddUniversalCredential
 * objects are rebuilt from their JSON text with Newtonsoft.Json. The flat properties read and
 * write through the nested objects, so callers work with booleans and enums while each nested
 * object keeps its ENABLE flag and FIELD_PERMISSION text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
    
{
    #region ENCODE - DECODE

    public class WalletSetting : BaseIdentity
    {
        public const string AUTO_START_WALLET_NEAR_SENSOR_API = "AUTO_START_WALLET_NEAR_SENSOR";
        public const string ADD_UNIVERSAL_CREDENTIAL_TO_WALLET_API = "ADD_UNIVERSAL_CREDENTIAL_TO_WALLET";
        public const string LEASHING_POWER_API = "LEASHING_POWER";

        public const string SWDK_CONFIG_KEY_API = "SWDK_CONFIG_KEY";

        /// <summary>
        /// Both leashing accessors pass straight through to the LeashingPowerValue and IsEditable
        /// members of _leashingPower.
        /// </summary>
        public LeashingPowerUIMode LeashingPower
        {
            get { return _leashingPower.LeashingPowerValue; }
            set { _leashingPower.LeashingPowerValue = value; }
        }

        public bool IsLeashingPowerEditAble
        {
            get { return _leashingPower.IsEditable; }
            set { _leashingPower.IsEditable = value; }
        }

        public bool IsAutoStartWalletNearSensor
        {
            get { return _autoStartWalletNearSensor.Value; }
            set { _autoStartWalletNearSensor.Value = value; }
        }

        public bool IsAutoStartWalletNearSensorEditAble
        {
            get { return _autoStartWalletNearSensor.IsEditable; }
            set { _autoStartWalletNearSensor.IsEditable = value; }
        }

        /// <summary>
        /// When _addUniversalCredential is null, the getter reports true and the setter does
        /// nothing, so a value set in that state is lost.
        /// </summary>
        public bool IsAddUniversalCredential
        {
            get => _addUniversalCredential?.Value ?? true;
            set
            {
                if (_addUniversalCredential != null)
                {
                    _addUniversalCredential.Value = value;
                }
            }
        }

        public bool IsAddUniversalCredentialEditAble
        {
            get => _addUniversalCredential?.IsEditable ?? true;
            set
            {
                if (_addUniversalCredential != null)
                {
                    _addUniversalCredential.IsEditable = value;
                }
            }
        }

        /// <summary>
        /// AccessFeedback and AntiPassbackValue are plain values with no entry among the keys that
        /// fieldMap adds.
        /// </summary>
        public AccessFeedbackType AccessFeedback { get; set; } = AccessFeedbackType.Vibrate;
        public double AntiPassbackValue { get; set; } = 2;
        public LeashingPower _leashingPower { get; set; } = new LeashingPower();
        public bool IsNeedToSync { get; set; } = true;

        public AutoStartNearSensor _autoStartWalletNearSensor { get; set; } = new AutoStartNearSensor();
        public AddUniversalCredential _addUniversalCredential { get; set; } = new AddUniversalCredential();
        /// <summary>
        /// UserId has no storage of its own; it aliases the inherited ID.
        /// </summary>
        public Int64 UserId { get { return ID; } set { ID = value; } }
        public Int64 SwdkConfigKey { get; set; }

        #region overrides
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            // These entries name the underscore properties themselves, so the server keys point at
            // the nested objects rather than at the flat wrappers.
            map[AUTO_START_WALLET_NEAR_SENSOR_API] = nameof(_autoStartWalletNearSensor);
            map[ADD_UNIVERSAL_CREDENTIAL_TO_WALLET_API] = nameof(_addUniversalCredential);
            map[LEASHING_POWER_API] = nameof(_leashingPower);
            map[SWDK_CONFIG_KEY_API] = nameof(SwdkConfigKey);

            return map;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            // The nested object is taken out as JSON text and passed to Newtonsoft. When the key
            // holds no object, the current instance is kept. True is returned either way, so the
            // key counts as handled.
            if (String.Equals(serverKey, AUTO_START_WALLET_NEAR_SENSOR_API))
            {
                var attachmentsJson = jObj.GetJSONObject(AUTO_START_WALLET_NEAR_SENSOR_API, null)?.ToString();
                if (attachmentsJson != null)
                {
                    this._autoStartWalletNearSensor = AutoStartNearSensor.FromJson(attachmentsJson);

                }
                return true;
            }
            // Handled the same way. When the key has no object, _addUniversalCredential keeps its
            // starting instance, so IsAddUniversalCredential reads false rather than the null
            // fallback of true.
            if (String.Equals(serverKey, ADD_UNIVERSAL_CREDENTIAL_TO_WALLET_API))
            {
                var attachmentsJson = jObj.GetJSONObject(ADD_UNIVERSAL_CREDENTIAL_TO_WALLET_API, null)?.ToString();
                if (attachmentsJson != null)
                {
                    this._addUniversalCredential = AddUniversalCredential.FromJson(attachmentsJson);

                }
                return true;
            }
            return base.parseCustom(serverKey, jObj);
        }

        /// <summary>
        /// AccessFeedback, AntiPassbackValue, IsNeedToSync, UserId and SwdkConfigKey are not
        /// compared, so two settings that differ only in those count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;

            var self = (WalletSetting) other;
            return LeashingPower == self.LeashingPower
                   && IsLeashingPowerEditAble == self.IsLeashingPowerEditAble
                   && IsAutoStartWalletNearSensor == self.IsAutoStartWalletNearSensor
                   && IsAutoStartWalletNearSensorEditAble == self.IsAutoStartWalletNearSensorEditAble
                   && IsAddUniversalCredential == self.IsAddUniversalCredential
                   && IsAddUniversalCredentialEditAble == self.IsAddUniversalCredentialEditAble;
        }

        /// <summary>
        /// Hashing stays with the base class while Equals uses the flattened flags.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }

    public class AutoStartNearSensor : BaseIdentity
    {
        /// <summary>
        /// Uses Models.Converter.Settings as it is, without adding a DoubleConverter as
        /// WalletCredentialSetting does.
        /// </summary>
        public static AutoStartNearSensor FromJson(string json) =>
            JsonConvert.DeserializeObject<AutoStartNearSensor>(json, Models.Converter.Settings);

        [JsonProperty("ENABLE")]
        public bool Value { get; set; }

        [JsonProperty("FIELD_PERMISSION")]
        private string FieldPermission { get; set; }

        [JsonIgnore] private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            { "EDITABLE", true },
            { "READONLY", false }
        };

        /// <summary>
        /// A null permission reads as editable, EDITABLE as true and any other text as false.
        /// Setting writes EDITABLE or READONLY, so a written value reads back unchanged.
        /// </summary>
        [JsonIgnore]
        public bool IsEditable
        {
            get => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;
            set => FieldPermission = value ? "EDITABLE" : "READONLY";
        }
    }

    public class AddUniversalCredential : BaseIdentity
    {
        /// <summary>
        /// Same JSON shape and permission rules as AutoStartNearSensor. A new instance has Value
        /// false and a null permission, which reads as editable.
        /// </summary>
        public static AddUniversalCredential FromJson(string json) =>
            JsonConvert.DeserializeObject<AddUniversalCredential>(json, Models.Converter.Settings);

        [JsonProperty("ENABLE")]
        public bool Value { get; set; }

        [JsonProperty("FIELD_PERMISSION")]
        private string FieldPermission { get; set; }

        [JsonIgnore] private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool>()
        {
            { "EDITABLE", true },
            { "READONLY", false }
        };

        [JsonIgnore]
        public bool IsEditable
        {
            get => FieldPermission == null || FieldPermissionMap.TryGetValue(FieldPermission, out bool value) && value;
            set => FieldPermission = value ? "EDITABLE" : "READONLY";
        }
    }
    #endregion
}
