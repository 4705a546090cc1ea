namespace App.Auth
{
    /// <summary>
    /// The card-system API's relative paths.
    /// </summary>
    public static class ApiConfigurationProvider
    {
        public static string CheckSelfEnroll()
        {
            return "card-system/self-enroll";
        }

        public static string CheckWiegand()
        {
            return "card-system/check-wiegand";
        }

        public static string GENERATE()
        {
            return "card-system/generate";
        }

        public static string ENCRYPT()
        {
            return "card-system/encrypt";
        }

        public static string VISUAL_TEMPLATE_PREVIEW()
        {
            return ApiKeys.VISUAL_TEMPLATE_PREVIEW;
        }
    }
}
