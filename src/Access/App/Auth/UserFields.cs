namespace App.Auth
{
    public static class UserFields
    {
        public const string UserKey = "USER_KEY";
        public const string UserCompanyID = "COMPANY_KEY";
        public const string UserCardSystemID = "CARD_SYSTEM_KEY";
    }
}
