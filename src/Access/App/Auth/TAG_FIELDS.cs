namespace App.Auth
{
    /// <summary>
    /// Request and response keys of the building-access API.
    /// </summary>
    public static class TAG_FIELDS
    {
        public const string DB_ID = "ID";
        public const string ID_CARD_SYSTEM = "ID_CARD_SYSTEM";
        public const string WIEGAND = "WIEGAND";
        public const string EXPIRY_TIMESTAMP = "EXPIRY_TIMESTAMP";
        public const string SERIAL = "SERIAL";
        public const string AUTO_STOP = "AUTO_STOP";
        public const string DISTANCE = "DISTANCE";
        public const string IMG_CODE = "IMG_CODE";
        public const string ACCEPT_LANGUAGE = "ACCEPT_LANGUAGE";
        public const string HEADERS = "HEADERS";
        public const string PIN = "PIN";
        public const string CARD_NUMBER = "CARD_NUMBER";
        public const string RESULT = "RESULT";
        public const string STATEMENT_COUNT = "STATEMENT_COUNT";
        public const string KEY_RESULTS = "KEY_RESULTS";
        public const string TOKEN = "TOKEN";
        public const string BUILDING_ACCESS_KEY = "BUILDING_ACCESS_KEY";
        public const string ARRAY_OF_DEVICE_INFOS = "ARRAY_OF_DEVICE_INFOS";
    }
}
