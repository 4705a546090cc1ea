// Stand-in for the Xam.Plugin.VersionTracking package (not served): the members that src/Access calls.
// The version and build are this process's entry assembly's; the launch history is kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Plugin.VersionTracking
{
    public static class CrossVersionTracking
    {
        static readonly Lazy<VersionTrackingImplementation> implementation = new Lazy<VersionTrackingImplementation>(() => new VersionTrackingImplementation());

        public static VersionTrackingImplementation Current => implementation.Value;
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => CrossVersionTracking.Current.CurrentVersion;
    }

    public class VersionTrackingImplementation
    {
        readonly List<string> versionHistory = new List<string>();
        readonly List<string> buildHistory = new List<string>();
        bool tracked;

        public VersionTrackingImplementation()
        {
            var name = (Assembly.GetEntryAssembly() ?? typeof(VersionTrackingImplementation).Assembly).GetName();
            var version = name.Version ?? new Version(1, 0);
            CurrentVersion = version.ToString(2);
            CurrentBuild = version.Build < 0 ? "0" : version.Build.ToString();
        }

        public string CurrentVersion { get; }

        public string CurrentBuild { get; }

        public IList<string> VersionHistory => versionHistory;

        public IList<string> BuildHistory => buildHistory;

        public bool IsFirstLaunchEver { get; private set; }

        public bool IsFirstLaunchForVersion { get; private set; }

        public bool IsFirstLaunchForBuild { get; private set; }

        public string FirstInstalledVersion => versionHistory.Count > 0 ? versionHistory[0] : null;

        public string FirstInstalledBuild => buildHistory.Count > 0 ? buildHistory[0] : null;

        public string PreviousVersion => versionHistory.Count > 1 ? versionHistory[versionHistory.Count - 2] : null;

        public string PreviousBuild => buildHistory.Count > 1 ? buildHistory[buildHistory.Count - 2] : null;

        public void Track()
        {
            lock (versionHistory)
            {
                if (tracked)
                    return;
                tracked = true;
                IsFirstLaunchEver = versionHistory.Count == 0 && buildHistory.Count == 0;
                IsFirstLaunchForVersion = !versionHistory.Contains(CurrentVersion);
                IsFirstLaunchForBuild = !buildHistory.Contains(CurrentBuild);
                if (IsFirstLaunchForVersion)
                    versionHistory.Add(CurrentVersion);
                if (IsFirstLaunchForBuild)
                    buildHistory.Add(CurrentBuild);
            }
        }
    }
}
