/*
 * Holds one Apple access record: device, user, provisioning and state fields read from the server
 * under the upper-case keys declared below. fieldMap joins those keys to the properties, which
 * mostly keep lower-camel names, and GetAppPackage turns the stored package name into an
 * AppPackage through DeviceInfoImpl. The type and display-label constants such as IPHONE_TYPE or
 * IOS_OS are not part of that mapping.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models
{
    public class AppleAccess : BaseIdentity
    {
        /// <summary>
        /// LAST_USED_DATETIME is the only key here whose property is a DateTime; the others map to
        /// strings or longs.
        /// </summary>
        public const string LAST_USED_DATETIME_API = "LAST_USED_DATETIME";
        public const string IPHONE_TYPE = "IPHONE";
        public const string WATCH_TYPE = "APPLE_WATCH";
        public const string APPLE_ACCESS_TYPE = "Apple Access";
        public const string WATCH = "Apple Watch";
        public const string IPHONE = "iPhone";
        public const string IOS_OS = "iOS";

        public const string APPLE_ACCESS_UUID_API = "APPLE_ACCESS_UUID";
        public const string APPLE_DEVICE_ID_API = "APPLE_DEVICE_ID";
        public const string APPLE_PASS_KEY_API = "APPLE_PASS_KEY";
        public const string APPLE_USER_ID_API = "APPLE_USER_ID";
        public const string APP_PACKAGE_NAME_API = "APP_PACKAGE_NAME";
        public const string CREATED_DATE_API = "CREATED_DATE";
        public const string DEVICE_TYPE_API = "DEVICE_TYPE";
        public const string DEVICE_UDID_API = "DEVICE_UDID";
        public const string HARDWARE_API = "HARDWARE";
        public const string MODIFIED_API = "MODIFIED";
        public const string OPERATING_SYSTEM_API = "OPERATING_SYSTEM";
        public const string PROVISIONING_BUNDLE_ID_API = "PROVISIONING_BUNDLE_ID";
        public const string PROVISIONING_CREDENTIAL_IDENTIFIER_API = "PROVISIONING_CREDENTIAL_IDENTIFIER";
        public const string REFERENCE_ID_API = "REFERENCE_ID";
        public const string STATE_API = "STATE";
        public const string TCI_API = "TCI";
        public const string XPOD_API = "XPOD";

        public DateTime LastUsedDateTime { get; set; }
        public string appleAccessUuid { get; set; }
        public string appleDeviceId { get; set; }

        /// <summary>
        /// its long in DB but use for Pass Suspend message.
        /// Note: This value not use anymore, value is empty.
        /// </summary>
        public long applePassKey { get; set; }

        public string appleUserId { get; set; }
        public string appPackageName { get; set; }
        /// <summary>
        /// createdDate is kept as a long rather than a DateTime, unlike LastUsedDateTime.
        /// </summary>
        public long createdDate { get; set; }
        public string deviceType { get; set; }
        public string deviceUdid { get; set; }
        public string Hardware { get; set; }

        /// <summary>
        /// its long in DB but use for Pass Suspend message
        /// </summary>
        public long Modified { get; set; }
        public string operatingSystem { get; set; }
        public string provisioningBundleId { get; set; }
        public string provisioningCredentialIdentifier { get; set; }
        public string referenceId { get; set; }
        /// <summary>
        /// state holds the STATE value as a raw string; no check against allowed values is made
        /// here.
        /// </summary>
        public string state { get; set; }
        public string tci { get; set; }
        public string xPod { get; set; }

        /// <summary>
        /// Passes appPackageName unchanged to DeviceInfoImpl.GetAppPackage, so the result depends
        /// only on that name; call it after the record is filled, since until then appPackageName
        /// is null.
        /// </summary>
        public AppPackage GetAppPackage()
        {
            return DeviceInfoImpl.GetAppPackage(appPackageName);
        }
        /// <summary>
        /// Adds all eighteen keys declared with the _API suffix to the inherited mapping,
        /// LAST_USED_DATETIME last; each value is a nameof, so renaming a property keeps its entry
        /// in step, while a change of server key needs its constant changed.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[APPLE_ACCESS_UUID_API] = nameof(appleAccessUuid);
            mapping[APPLE_DEVICE_ID_API] = nameof(appleDeviceId);
            mapping[APPLE_PASS_KEY_API] = nameof(applePassKey);
            mapping[APPLE_USER_ID_API] = nameof(appleUserId);
            mapping[APP_PACKAGE_NAME_API] = nameof(appPackageName);
            mapping[CREATED_DATE_API] = nameof(createdDate);
            mapping[DEVICE_TYPE_API] = nameof(deviceType);
            mapping[DEVICE_UDID_API] = nameof(deviceUdid);
            mapping[HARDWARE_API] = nameof(Hardware);
            mapping[MODIFIED_API] = nameof(Modified);
            mapping[OPERATING_SYSTEM_API] = nameof(operatingSystem);
            mapping[PROVISIONING_BUNDLE_ID_API] = nameof(provisioningBundleId);
            mapping[PROVISIONING_CREDENTIAL_IDENTIFIER_API] = nameof(provisioningCredentialIdentifier);
            mapping[REFERENCE_ID_API] = nameof(referenceId);
            mapping[STATE_API] = nameof(state);
            mapping[TCI_API] = nameof(tci);
            mapping[XPOD_API] = nameof(xPod);
            mapping[LAST_USED_DATETIME_API] = nameof(LastUsedDateTime);
            return mapping;
        }
    }
}
