namespace App.Auth
{
    public static class Constants
    {
        public const string API_SERVER_STATS_ERROR_LOG_TAG = "ApiServerStats";

        public static class Headers
        {
            /// <summary>
            /// The endpoint and the method names that the building-access requests sign.
            /// </summary>
            public static class TAGS
            {
                public const string APP_ID = "access";
                public const string IPHONE_TYPE = "post";
                public const string DEVICE_TYPE = "get";
            }
        }
    }
}
