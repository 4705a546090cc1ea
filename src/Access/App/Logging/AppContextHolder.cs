namespace App.Logging
{
    /// <summary>
    /// Holds the SDK session (token and whether it is active) and the UI helper the SDK builds
    /// its values with.
    /// </summary>
    public class AppContextHolder
    {
        private static AppContextHolder instance;
        private static string sessionToken;
        private static bool sessionActive;
        private global::AuthV2Bridge.AccessUiService helper = new global::AuthV2Bridge.AccessUiService();

        public static AppContextHolder GetInstance()
        {
            if (instance == null)
                instance = new AppContextHolder();
            return instance;
        }

        public global::AuthV2Bridge.AccessUiService GetHelper()
        {
            return helper;
        }

        public static void SetSessionToken(string token)
        {
            sessionToken = token;
        }

        public static string GetSessionToken()
        {
            return sessionToken;
        }

        public static void SetSessionActive(bool active)
        {
            sessionActive = active;
        }

        public static bool IsSessionActive()
        {
            return sessionActive;
        }
    }
}
