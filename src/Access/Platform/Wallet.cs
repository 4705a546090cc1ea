/*
 * Provides two small platform services. One is a registry that returns auth engines by type, where
 * registered instances take precedence over the library's AuthV2 lookup. The other takes a
 * snapshot of launch and version history.
 */
using System.Collections.Generic;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.authV2.Services.Contracts;

namespace Platform
{
    public static class AuthEngineRegistry
    {
        private static IDictionary<System.Type, IAuthV2> _engines = new Dictionary<System.Type, IAuthV2>();

        /// <summary>
        /// The first instance registered for a type wins, and later calls for that type are
        /// ignored. The key is typeof(T), the static type argument, so an engine registered under
        /// an interface type is not found when asking for its concrete type.
        /// </summary>
        public static void setEngine<T>(T instance) where T : IAuthV2
        {
            var type = typeof(T);
            if (!_engines.ContainsKey(type))
            {
                _engines.Add(typeof(T), instance);
            }
        }

        /// <summary>
        /// Falls back to AuthV2.@get&lt;T&gt;() when nothing was registered for T.
        /// </summary>
        public static T @get<T>() where T : IAuthV2
        {
            if (_engines.Keys.Contains(typeof(T)))
            {
                return (T)_engines[typeof(T)];
            }

            return AuthV2.@get<T>();
        }
    }

    public class VersionTrackingProvider
    {
        public static LaunchState GetVersionTracking()
        {
            // Track() runs before any property is read, so the current launch already counts in
            // the flags and histories.
            Plugin.VersionTracking.CrossVersionTracking.Current.Track();
            var versionTracking = Plugin.VersionTracking.CrossVersionTracking.Current;
            var currentBuild = versionTracking.CurrentBuild;
            var currentVersion = versionTracking.CurrentVersion;
            var buildHistory = versionTracking.BuildHistory;
            var isFirstLaunchEver = versionTracking.IsFirstLaunchEver;
            var isFirstLaunchForBuild = versionTracking.IsFirstLaunchForBuild;
            var isFirstLaunchForVersion = versionTracking.IsFirstLaunchForVersion;
            var firstInstalledBuild = versionTracking.FirstInstalledBuild;
            var firstInstalledVersion = versionTracking.FirstInstalledVersion;
            var previousBuild = versionTracking.PreviousBuild;
            var previousVersion = versionTracking.PreviousVersion;
            var versionHistory = versionTracking.VersionHistory;

            return new LaunchState(currentBuild, currentVersion, buildHistory, isFirstLaunchEver, isFirstLaunchForBuild, isFirstLaunchForVersion, firstInstalledBuild, firstInstalledVersion, previousBuild, previousVersion, versionHistory);
        }
    }
}
