using System;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// Tells who listens that the app came back to the foreground (used by the Apple Access
    /// result that waits for the app's activation). The app's OnResume reports it.
    /// </summary>
    public class AppVisibilityService
    {
        private static readonly AppVisibilityService instance = new AppVisibilityService();

        public static AppVisibilityService GetInstance()
        {
            return instance;
        }

        public event EventHandler EventAppActivated;

        public void NotifyAppActivated()
        {
            EventAppActivated?.Invoke(this, EventArgs.Empty);
        }
    }
}
