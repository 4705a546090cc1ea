namespace App.Auth
{
    /// <summary>
    /// Relative paths and query pieces of the carton, company-list and event APIs.
    /// </summary>
    public static class CyrodorPaths
    {
        public const string v1 = "/api/";
        public const string v4 = "/v4/";
        public const string carton = "v4/carton";
        public const string cartonWifiMacAddress = "v4/carton/wifi-mac/";
        public const string cartonByCartonNumber = "v4/carton/{0}";
        public const string attributesArguments = "?";
        public const string attributesArgumentsSeparator = "&";
        public const string CARTON_NUMBER_ARGUMENT = "cartonNumber=";
        public const string WIFI_ADDRESS_FILTER = "wifiMacAddress=";
        public const string TRACKING_NUMBER_ARGUMENT = "trackingNumber=";
        public const string TRACKING_STATUS_FILTER = "trackingStatus=";
        public const string START_ARGUMENT = "start=";
        public const string LIMIT_ARGUMENT = "limit=";
        public const string ORDER_ARGUMENT = "order=";
        public const string ORDER_BY_ARGUMENT = "orderBy=";
        public const string companyList = "company/list";
        public const string event_ = "v3/event";
    }
}
