using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Resets the app's stored state (used by ErrorBase, whose button resets the app after a
    /// corrupt database): the local databases and caches, then the local settings, then the first
    /// pages are shown again.
    /// </summary>
    public class AppStateManager
    {
        private static AppStateManager instance;

        public static AppStateManager GetInstance()
        {
            return instance ?? (instance = new AppStateManager());
        }

        public async Task ResetAppAsync(bool clearDatabase, bool clearSettings, bool keepNotificationToken)
        {
            if (clearDatabase)
            {
                await global::AccessControl.AccessManager2.GetInstance().ClearDB(null);
            }

            if (clearSettings)
            {
                LocalSettings.ClearAll(keepNotificationToken);
            }

            App.GoInitialPage();
        }
    }
}
