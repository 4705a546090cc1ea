using AccessUtilities;

namespace com.cyrodor.Access.UI.Services
{
    // The members UIService reads of itself: the log tag, the separators of the statistics log,
    // and whether the toasts are shown while the app reports through notifications.
    public partial class UIService
    {
        private const string TAG = nameof(UIService);

        private const string LINE_SEPARATOR = "\n";

        private const string UniqueStringLogging = "==================================================";

        private static bool IsFromNotification()
        {
            return SessionState.GetIsNotificationsOn();
        }
    }
}
