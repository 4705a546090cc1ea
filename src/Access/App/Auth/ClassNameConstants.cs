namespace App.Auth
{
    /// <summary>
    /// Path pieces, filter keys and method names of the building-system and map APIs.
    /// </summary>
    public static class ClassNameConstants
    {
        public const string GET = "get";
        public const string POST = "post";
        public const string PUT = "put";

        public const string URL_BASE = "system";
        public const string URL_OTHERS = "others";
        public const string systemJsonName = "system";
        public const string buildingSystemURLPath = "system";
        public const string mapJsonName = "map";
        public const string licenseAgreementRetrievePath = "license-agreement";

        public const string QUESTION_MARK = "?";
        public const string TYPE_EQUAL_IBEACON = "type=ibeacon";
        public const string COMMA = ",";

        public const string COMPANY_ID_KEY = "COMPANY_KEY";
        public const string IS_ACTIVATED = "IS_ACTIVATED";
        public const string MAP_FILTER_FIELD = "NAME";
        public const string VALUE_EQUAL = "ASC";
        public const string ENDPOINT_KEY = "ENDPOINT";
        public const string RADIUS = "RADIUS";
        public const string LATLONG = "LATLONG";
        public const string BUILDING_LICENSE_AGREEMENT_ID = "BUILDING_LICENSE_AGREEMENT_ID";
        public const string ACCEPT_TERMS = "ACCEPT_TERMS";
        public const string SUCCESS_RESPONSE = "SUCCESS";
        public const string IBEACON_LICENSE_KEY = "IBEACON_ID";
    }
}
