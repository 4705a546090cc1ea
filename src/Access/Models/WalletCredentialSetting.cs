/*
 * Holds the per-credential wallet settings, serialized with Newtonsoft.Json under server key
 * names. Each nested setting object carries its own value plus a field permission. The flat
 * properties marked JsonIgnore read and write through those nested objects, so callers and Equals
 * work with plain values. BuildingAccessKey is stored in the inherited ID. FromJson and the toJson
 * extension both use Models.Converter.Settings with a DoubleConverter added.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace com.cyrodor.Access.Models
{
    public class WalletCredentialSetting : BaseIdentity
    {
        #region API KEYS
        public const string BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";
        public const string ACCESS_FEEDBACK_API = "ACCESS_FEEDBACK";
        public const string WALLET_SETTING_FOR_CREDENTIAL_KEY_API = "WALLET_SETTING_FOR_CREDENTIAL_KEY";
        public const string ANTI_PASSBACK_API = "ANTI_PASSBACK";
        public const string ADD_TO_APPLE_WALLET_API = "ADD_TO_APPLE_WALLET";
        public const string SHAKE_TO_OPEN_API = "SHAKE_TO_OPEN";
        public const string AUTO_AUTHENTICATE_API = "AUTO_AUTHENTICATE";
        public const string BUILDING_ACCESS_KEY_API = "BUILDING_ACCESS_KEY";
        #endregion


        /// <summary>
        /// Both long keys start at -1 and keep that value when the JSON has no such key.
        /// </summary>
        [JsonProperty(WALLET_SETTING_FOR_CREDENTIAL_KEY_API)]
        public long WalletSettingKey { get; set; } = -1;

        /// <summary>
        /// Nested objects start as new instances, so the flat wrappers below have an object to read
        /// through when the JSON leaves the key out.
        /// </summary>
        [JsonProperty(ACCESS_FEEDBACK_API)]
        public AccessFeedBack AccessFeedback { get; set; } = new AccessFeedBack();

        [JsonProperty(SHAKE_TO_OPEN_API)]
        public ShakeToOpen ShakeToOpen { get; set; } = new ShakeToOpen();

        [JsonProperty(ANTI_PASSBACK_API)]
        public AntiPassBack AntiPassback { get; set; } = new AntiPassBack();

        [JsonProperty(ADD_TO_APPLE_WALLET_API)]
        public AddToAppleWallet AddToAppleWallet { get; set; } = new AddToAppleWallet();

        [JsonProperty(BUILDING_SYSTEM_KEY_API)]
        public long BuildingSystemKey { get; set; } = -1;

        [JsonProperty(AUTO_AUTHENTICATE_API)]
        public AutoAuthenticate AutoAuthenticateMode { get; set; } = new AutoAuthenticate();

        /// <summary>
        /// JsonIgnore keeps the wrappers out of the JSON. Each wrapper reads and writes the nested
        /// object, so setting IsShakeToOpen changes ShakeToOpen.Value, which is serialized under
        /// SHAKE_TO_OPEN.
        /// </summary>
        [JsonIgnore]
        public bool IsShakeToOpen
        {
            get => ShakeToOpen.Value;
            set => ShakeToOpen.Value = value;
        }

        [JsonIgnore]
        public bool IsEditAbleShakeToOpen => ShakeToOpen.IsEditable;

        [JsonIgnore]
        public double AntiPassbackValue
        {
            get => AntiPassback.Value;
            set => AntiPassback.Value = value;
        }

        [JsonIgnore]
        public bool IsEditAbleAntiPassback => AntiPassback.IsEditable;

        /// <summary>
        /// This wrapper reaches AddToAppleWallet.IsEnableAddToAppleWallet, which is computed from
        /// that object's FIELD_PERMISSION text, not from its ENABLE flag.
        /// </summary>
        [JsonIgnore]
        public bool IsEnableAddToAppleWallet
        {
            get => AddToAppleWallet.IsEnableAddToAppleWallet;
            set => AddToAppleWallet.IsEnableAddToAppleWallet = value;
        }

        [JsonIgnore]
        public AccessFeedbackType AccessFeedbackValue
        {
            get => AccessFeedback.Value;
            set => AccessFeedback.Value = value;
        }

        [JsonIgnore]
        public bool IsEditAbleAccessFeedback => AccessFeedback.IsEditable;

        /// <summary>
        /// Reading gives the status of the first auto-authenticate entry, or Leashing when the list
        /// is empty. Writing replaces the whole list with one entry.
        /// </summary>
        [JsonIgnore]
        public AutoAuthMode AutoAuthenticateStatusValue
        {
            get => AutoAuthenticateMode.Value;
            set => AutoAuthenticateMode.Value = value;
        }

        [JsonIgnore]
        public bool IsEditAbleAutoAuthenticateStatus => AutoAuthenticateMode.IsEditable;

        /// <summary>
        /// BuildingAccessKey has no storage of its own. It is written to JSON under
        /// BUILDING_ACCESS_KEY and read back into the inherited ID.
        /// </summary>
        [JsonProperty(BUILDING_ACCESS_KEY_API)]
        public long BuildingAccessKey
        {
            get => ID;
            set => ID = value;
        }

        /// <summary>
        /// Overridden to true for this type; toJson still clears LastModifiedTime before it
        /// serializes.
        /// </summary>
        public override bool NeedSaveModifiedTime { get; set; } = true;

        /// <summary>
        /// The user the setting was fetched for; -1 until it is stored for one.
        /// </summary>
        public long UserId { get; set; } = -1;

        // The per-card switches the wallet card detail maps to its view model
        // (WalletCardItemDetailPagePartial); stored with the setting and compared by Equals, so a
        // changed switch is saved.
        public bool Cars { get; set; }
        public bool Coordinate { get; set; }
        public bool VisualIdentification { get; set; }
        public bool Monitoring { get; set; }
        public bool Socials { get; set; }
        public bool Recovery { get; set; }
        public bool PushNotification { get; set; }
        public bool Notifications { get; set; }

        /// <summary>
        /// The runtime types must match exactly, so a subclass instance never equals a base
        /// instance. Values are compared through the wrappers. For example, an unknown feedback
        /// text and SILENT both read as Silent, so they compare equal. UserId and LastModifiedTime
        /// take no part in the comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;

            var self = (WalletCredentialSetting) other;

            return WalletSettingKey == self.WalletSettingKey
                   && AccessFeedbackValue == self.AccessFeedbackValue
                   && IsEditAbleAccessFeedback == self.IsEditAbleAccessFeedback
                   && IsEnableAddToAppleWallet == self.IsEnableAddToAppleWallet
                   && IsEditAbleShakeToOpen == self.IsEditAbleShakeToOpen
                   && IsShakeToOpen == self.IsShakeToOpen
                   && AntiPassbackValue == self.AntiPassbackValue
                   && IsEditAbleAntiPassback == self.IsEditAbleAntiPassback
                   && BuildingSystemKey == self.BuildingSystemKey
                   && BuildingAccessKey == self.BuildingAccessKey
                   && AutoAuthenticateStatusValue == self.AutoAuthenticateStatusValue
                   && IsEditAbleAutoAuthenticateStatus == self.IsEditAbleAutoAuthenticateStatus
                   && Cars == self.Cars && Coordinate == self.Coordinate
                   && VisualIdentification == self.VisualIdentification && Monitoring == self.Monitoring
                   && Socials == self.Socials && Recovery == self.Recovery
                   && PushNotification == self.PushNotification && Notifications == self.Notifications;
        }

        /// <summary>
        /// Hashing stays with the base class while Equals uses the fields above.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns null for a null string without calling the deserializer. Otherwise each key
        /// named in a JsonProperty attribute fills its property. ANTI_PASSBACK_VALUE passes through
        /// AntiPassBack.Value, which turns out-of-range numbers into 2.
        /// </summary>
        public static WalletCredentialSetting FromJson(string json)
        {
            var settings = Models.Converter.Settings;
            settings.Converters.Add(new DoubleConverter());
            return  json != null ? JsonConvert.DeserializeObject<WalletCredentialSetting>(json, settings) : null;
        }
    }

    public static class SerializeCredentialWalletSetting
    {
        public static string toJson(this WalletCredentialSetting self){

            // This clears LastModifiedTime on the caller's instance itself, so the value is still
            // gone after serializing.
            self.LastModifiedTime = default;
            var settings = Models.Converter.Settings;
            settings.Converters.Add(new DoubleConverter());
            return JsonConvert.SerializeObject(self,settings);
        }
    }
}
