using Platform;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Whether the app runs in the background, as the wallet page reads it before it redraws its
    /// cards: the state the app set itself, else what the platform reports.
    /// </summary>
    public static class AppLifecycle
    {
        private static bool iInBackground;

        public static bool IsInBackground()
        {
            return iInBackground || ApplicationService.IsInBackground();
        }

        public static void IsInBackground(bool value)
        {
            iInBackground = value;
        }
    }
}
