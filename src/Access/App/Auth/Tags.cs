namespace App.Auth
{
    /// <summary>
    /// Path pieces and values of the building-access API.
    /// </summary>
    public static class Tags
    {
        public const string API_BASE = "/api/";
        public const string API_V2_BASE = "/api/v2/";
        public const string ENABLE = "ENABLE";
        public const string DISABLE = "DISABLE";
        public const string FILTER = "?";
        public const string SPLITTER_PARAM = "&";
        public const string API_UNIVERSAL_CREDENTIAL_LIST = "access/universal";
        public const string API_UNIVERSAL_CREDENTIAL_LIST_START = "start=";
        public const string API_UNIVERSAL_CREDENTIAL_LIST_LIMIT = "limit=";
        public const string API_UNIVERSAL_CREDENTIAL_LIST_ORDER = "order=";
        public const string API_UNIVERSAL_CREDENTIAL_LIST_ORDER_BY = "orderBy=";
        public const string API_APPLE_BASE = "apple-pass/";
        public const string API_APPLE_PROVISIONING = "provisioning";
        public const string API_APPLE_PROVISIONING_BROWSER = "provisioning/browser";
    }
}
