using System;
using System.Collections.Generic;

namespace Platform
{

    /// <summary>
    /// Provides information about the app.
    /// </summary>
    public class LaunchState
    {
        private string currentBuild;

        private string currentVersion;

        private IList<string> buildHistory;

        private string firstInstalledBuild;

        private string firstInstalledVersion;

        private bool isFirstLaunchEver;

        private bool isFirstLaunchForBuild;

        private bool isFirstLaunchForVersion;

        private string previousBuild;

        private string previousVersion;

        private IList<string> versionHistory;

        //
        // SUMMARY:
        //     Gets the current build.
        public string GetCurrentBuild() { return currentBuild; }

        //
        // SUMMARY:
        //     Gets the current version.
        public string GetCurrentVersion() { return currentVersion; }

        //
        // SUMMARY:
        //     Gets the build history.
        public IList<string> GetBuildHistory() { return buildHistory; }

        //
        // SUMMARY:
        //     Gets the build number the app was first installed with.
        public string GetFirstInstalledBuild() { return firstInstalledBuild; }

        //
        // SUMMARY:
        //     Gets the version the app was first installed with.
        public string GetFirstInstalledVersion() { return firstInstalledVersion; }

        //
        // SUMMARY:
        //     Gets a value indicating whether this is the first time the app has been launched
        //     ever.
        public bool GetIsFirstLaunchEver() { return isFirstLaunchEver; }

        //
        // SUMMARY:
        //     Gets a value indicating whether this is the first time the app has been launched
        //     for this build.
        public bool GetIsFirstLaunchForBuild() { return isFirstLaunchForBuild; }

        //
        // SUMMARY:
        //     Gets a value indicating whether this is the first time the app has been launched
        //     for this version.
        public bool GetIsFirstLaunchForVersion() { return isFirstLaunchForVersion; }

        //
        // SUMMARY:
        //     Gets the previous build (if any).
        public string GetPreviousBuild() { return previousBuild; }

        //
        // SUMMARY:
        //     Gets the previous version (if any).
        public string GetPreviousVersion() { return previousVersion; }

        //
        // SUMMARY:
        //     Gets the version history.
        public IList<string> GetVersionHistory() { return versionHistory; }

        /// <summary>
        /// Stores every argument as given with no checks; null strings and null history lists are
        /// kept and returned unchanged by the getters.
        /// </summary>
        public LaunchState(string currentBuild,
                           string currentVersion,
                           IList<string> buildHistory,
                           bool isFirstLaunchEver,
                           bool isFirstLaunchForBuild,
                           bool isFirstLaunchForVersion,
                           string firstInstalledBuild,
                           string firstInstalledVersion,
                           string previousBuild,
                           string previousVersion,
                           IList<string> versionHistory)
        {
            this.currentBuild = currentBuild;
            this.currentVersion = currentVersion;
            // The list reference is kept, not copied, so later changes by the caller show through
            // GetBuildHistory.
            this.buildHistory = buildHistory;
            this.isFirstLaunchEver = isFirstLaunchEver;
            this.isFirstLaunchForBuild = isFirstLaunchForBuild;
            this.isFirstLaunchForVersion = isFirstLaunchForVersion;
            this.firstInstalledBuild = firstInstalledBuild;
            this.firstInstalledVersion = firstInstalledVersion;
            this.previousBuild = previousBuild;
            this.previousVersion = previousVersion;
            // Like buildHistory, shared with the caller rather than copied.
            this.versionHistory = versionHistory;
        }
    }
    /// <summary>
    /// Static entry point that forwards vibration requests to the platform service resolved once at
    /// type initialization.
    /// </summary>
    public static class VibrationFacade
    {
        private const string A = "[com.cyrodor.Access.BL.Services.Vibration]";
        private static Object syncRoot = new Object();

        private static IVibrationService service = null;

        static VibrationFacade()
        {

           // The static constructor runs once per type, so the lookup happens before the first
           // Start call; the double check under the lock only guards against a second assignment.
           if (service == null)
                lock (syncRoot)
                    if (service == null)
                    {
                        // Returns null when no platform registered an IVibrationService, which is
                        // then turned into an exception.
                        service = Xamarin.Forms.DependencyService.Get<IVibrationService>();
                        if (service == null)
                        {
                            // An exception thrown here surfaces as a TypeInitializationException
                            // on the first use of VibrationFacade, and every later use fails the
                            // same way.
                            throw new System.Exception(Messages.LogMessages.BP());
                            
                        }
                    }

        }

        /// <summary>
        ///     trigger a vibration of the device, optionally with sound, for the given duration
        /// </summary>
        public static void Start (
                                              bool withSound = false,
                                              int duration = 500
                                    )
        {
            // Logged before the call, so an attempt is recorded even when the platform call then
            // fails.
            Cyteno.Core.Services.Log.Debug (Messages.LogMessages.Bp(), Messages.LogMessages.BQ());
            try {


              // Any exception from the platform service is logged and swallowed, so callers never
              // see a vibration failure.
              service.Start (withSound, duration);




            } catch (Exception e) {
              // Only exceptions from the service call reach this handler; a failed lookup in the
              // static constructor is not caught here.
              Cyteno.Core.Services.Log.Exception (Messages.LogMessages.Bp(), Messages.LogMessages.Bq(), e);

            }


        }


    }


}
