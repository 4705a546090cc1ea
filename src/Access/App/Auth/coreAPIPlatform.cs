namespace App.Auth
{
    public static class coreAPIPlatform
    {
        public const string access = "get";
    }
}
