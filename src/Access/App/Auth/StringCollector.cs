using Cyteno.Core.Services;

namespace App.Auth
{
    /// <summary>
    /// Path pieces and keys of the device-info and device-settings APIs, and the device facts
    /// they send.
    /// </summary>
    public static class StringCollector
    {
        public const string URL_BASE = "/api/";
        public const string URL_BASE_V3 = "/v3/";
        public const string URL_FORMAT_V3 = "/v3/{0}/{1}";
        public const string STATUS_ACTIVE = "get";
        public const string GENERAL_TEST_SUBJECT = "delete";

        public const string IDENTITY_KEY = "IDENTITY_KEY";
        public const string IDENTITY_FIELD = "IDENTITY_FIELD";
        public const string IDENTITY_DEVICE_KEY = "DEVICE_KEY";
        public const string IDENTITY_DEVICE_INFO_KEY = "DEVICE_INFO_KEY";
        public const string IDENTITY_DEVICE_NAME = "NAME";
        public const string IDENTITY_NOTIFICATION_TOKEN = "TOKEN";
        public const string IDENTITY_ACTIVE_USER_KEYS = "ACTIVE_USER_KEYS";
        public const string IDENTITY_USER_KEY = "USER_KEY";
        public const string IDENTITY_APP_TYPE_ID = "APP_TYPE_ID";
        public const string IDENTITY_APP_COMPANY_ID = "COMPANY_KEY";
        public const string IDENTITY_ASC = "ASC";

        public static string getDeviceName()
        {
            return Device.Info.DeviceName;
        }

        public static string getDeviceModel()
        {
            return Device.Info.Model;
        }

        public static string getOSVersion()
        {
            return Device.Info.OSVersion;
        }
    }
}
