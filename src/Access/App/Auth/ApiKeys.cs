namespace App.Auth
{
    /// <summary>
    /// Request and response keys, path pieces and markers of the card-system API.
    /// </summary>
    public static class ApiKeys
    {
        /// <summary>
        /// The "not given" value of the optional GenerateManufacture arguments.
        /// </summary>
        public const string NotGiven = "-1";
        public const string equal = "=";
        public const string dot = ".";

        public const string ACCESS = "access";
        public const string TOKEN = "token";
        public const string cardsystemselfenroll = "card-system/self-enroll";
        public const string VISUAL_TEMPLATE_PREVIEW = "v3/visualTemplate/preview/canvas";

        public const string card_system_system_key = "card-system";
        public const string card_system_sys_keys = "card-system";
        public const string card_system_sys_keys_v3 = "v3/card-system";
        public const string card_system_generate_command = "command";
        public const string card_system_generate_serial = "&serial=";
        public const string card_system_generate_txpower = "&txpower=";
        public const string card_system_generate_doorname = "&doorname=";

        public const string id = "id";
        public const string serial = "serial";
        public const string wiegand = "wiegand";
        public const string command = "command";
        public const string data = "data";
        public const string established = "established";
        public const string encrypt_data = "encrypt_data";
        public const string decrypt_data = "decrypt_data";
        public const string selfenrollable = "selfenrollable";
        public const string company_id = "company_id";
        public const string contact_user = "contact_user";
        public const string username = "username";
        public const string matched = "matched";
        public const string buildingSystemID = "building_system_id";
        public const string default_order = "ASC";
    }
}
