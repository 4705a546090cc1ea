/*
 * Counts nested sync sessions and uses that state to decide whether a scanning confirmation should
 * be shown. SessionHandle wraps a task in BeginSession and EndSession, and only the end of the
 * outermost session clears the in-session flag and the shown flag. Admin app builds never get the
 * confirmation. Other builds get it outside a session, or inside one until
 * ShowedScanningConfirmation is set.
 */
namespace com.cyrodor.Access.BL.Managers.Helper {
    using System;
    using System.Threading.Tasks;
    using Cyteno.Core.Extensions;
    using Cyteno.Core.Services;

    public static class SyncSessionHelper {
        private static int sessionCounter = 0;
        private static bool isInSession = false;
        public static bool ShowedScanningConfirmation { private get; set; } = false;

        public static void BeginSession() {
            ++sessionCounter;
            isInSession = true;
        }

        public static async Task SessionHandle(Func<Task> syncTask) {
            BeginSession();

            try {
                await syncTask();
            } finally {
                EndSession();
            }
        }

        /// <summary>
        /// The condition reduces to not in session, or not yet shown. In a session, once a caller
        /// sets ShowedScanningConfirmation, this returns false until the last session ends.
        /// </summary>
        public static bool ShouldShowScanningConfirmation() {
            return !Device.Info.AppPackageType.IsAdminOrPelririoAdminApp()
                   && ((isInSession && !ShowedScanningConfirmation) || !isInSession);
        }

        public static void EndSession() {
            --sessionCounter;
            // Only the outermost EndSession resets the state. With two nested sessions, the first
            // EndSession leaves the counter at 1 and nothing changes.
            if (sessionCounter == 0) {
                isInSession = false;
                ShowedScanningConfirmation = false;
            }
        }
    }
}
