/*
 * Carries the provisioning identifiers and flags for an Apple access pass, read from server keys
 * through fieldMap, with the device type parsed by hand in parseCustom. isExistedData tells
 * whether any provisioning identifier has been filled in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class AppleAccessData : BaseIdentity
    {
        public const string CREDENTIAL_IDS_API = "CREDENTIAL_IDS";
        public const string USER_KEY_API = "USER_KEY";
        public const string IDENTIFIER_INFO_API = "IDENTIFIER_INFO";
        public const string PRIMARY_ACCOUNT_IDENTIFIER_API = "PRIMARY_ACCOUNT_IDENTIFIER";
        public const string DEVICE_ACCOUNT_IDENTIFIER_API = "DEVICE_ACCOUNT_IDENTIFIER";
        public const string PROVISIONING_CREDENTIAL_IDENTIFIER_API = "PROVISIONING_CREDENTIAL_IDENTIFIER";
        public const string SHARING_INSTANCE_IDENTIFIER_API = "SHARING_INSTANCE_IDENTIFIER";
        public const string CARD_CONFIGURATION_IDENTIFIER_API = "CARD_CONFIGURATION_IDENTIFIER";
        public const string PUSH_PROVISIONING_API = "PUSH_PROVISIONING";
        public const string PROVISIONING_DEVICE_TYPE_API = "PROVISIONING_DEVICE_TYPE";
        public const string CHECK_PROVISIONING_SUCCESS_API = "CHECK_PROVISIONING_SUCCESS";

        /// <summary>
        /// Set by parseCustom from the PROVISIONING_DEVICE_TYPE value, falling back to Unknow when
        /// that text names no member.
        /// </summary>
        public AppleAccessDeviceType deviceType { get; set; }
        /// <summary>
        /// The three identifiers start as empty strings, so a freshly built object reports false
        /// from isExistedData.
        /// </summary>
        public string provisioningCredentialIdentifier { get; set; } = string.Empty;
        public string cardConfigurationIdentifier { get; set; } = string.Empty;
        public string sharingInstanceIdentifier { get; set; } = string.Empty;
        public bool pushProvisoining { get; set; } = true;
        public string passThumbnailImage { get; set; } = string.Empty;
        public bool isCheckingSuccess { get; set; } = false;

        /// <summary>
        /// True when at least one of the three identifiers is non-empty; null and empty count
        /// alike. Example: only sharingInstanceIdentifier set to "abc" gives true, all three empty
        /// gives false.
        /// </summary>
        public bool isExistedData()
        {
            return !string.IsNullOrEmpty(provisioningCredentialIdentifier) || !string.IsNullOrEmpty(cardConfigurationIdentifier) || !string.IsNullOrEmpty(sharingInstanceIdentifier);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[PROVISIONING_CREDENTIAL_IDENTIFIER_API] = nameof(provisioningCredentialIdentifier);
            mapping[SHARING_INSTANCE_IDENTIFIER_API] = nameof(sharingInstanceIdentifier);
            mapping[CARD_CONFIGURATION_IDENTIFIER_API] = nameof(cardConfigurationIdentifier);
            mapping[PUSH_PROVISIONING_API] = nameof(pushProvisoining);
            mapping[PROVISIONING_DEVICE_TYPE_API] = nameof(deviceType);
            mapping[CHECK_PROVISIONING_SUCCESS_API] = nameof(isCheckingSuccess);
            return mapping;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, PROVISIONING_DEVICE_TYPE_API))
            {
                // TryParse is called with ignoreCase true, so a lower-case member name still
                // matches; it also accepts numeric text, and a null or unknown string makes it
                // fail.
                if (Enum.TryParse(jObj.GetString(PROVISIONING_DEVICE_TYPE_API),true, out AppleAccessDeviceType adt))
                {
                    deviceType = adt;
                }
                else
                {
                    deviceType = AppleAccessDeviceType.Unknow;
                }
                // Returning true marks the key as handled here, so base.parseCustom is not called
                // for it.
                return true;
            }

            return base.parseCustom(serverKey, jObj);
        }
    }
}
