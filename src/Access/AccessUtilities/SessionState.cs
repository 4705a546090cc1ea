using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace AccessUtilities
{
    /// <summary>
    /// The state of the running session: the translator and the two UI services the business
    /// logic talks through, the BLE engine, the reader being configured and the session flags.
    /// The UI services start as the headless AccessUiService and the translator reads the
    /// app's translation resources; the app replaces them with its own.
    /// </summary>
    public partial class SessionState
    {
        private static SessionState instance;

        private static bool isPaused;

        private static bool isAutoConnect;

        private static bool isSyncPending;

        private static bool isNotificationsOn;

        private static readonly ConcurrentDictionary<string, long> leashingAuthStartTimes = new ConcurrentDictionary<string, long>();

        private static readonly ConcurrentDictionary<string, List<long>> leashingAuthTimes = new ConcurrentDictionary<string, List<long>>();

        private ITranslator connectionState = new ResourceTranslator();

        private IAppUi primaryCredentials = new global::AuthV2Bridge.AccessUiService();

        private IAppUi secondaryCredentials = new global::AuthV2Bridge.AccessUiService();

        private Action onRefresh;

        private bool isScanning;

        public Reader UsingReader { get; set; }

        public bool IsSimulator { get; set; }

        public static SessionState GetInstance()
        {
            return instance ?? (instance = new SessionState());
        }

        public ITranslator GetConnectionState()
        {
            return connectionState;
        }

        public void SetConnectionState(ITranslator value)
        {
            connectionState = value;
        }

        public IAppUi GetPrimaryCredentials()
        {
            return primaryCredentials;
        }

        public void SetPrimaryCredentials(IAppUi value)
        {
            primaryCredentials = value;
        }

        public IAppUi GetSecondaryCredentials()
        {
            return secondaryCredentials;
        }

        public void SetSecondaryCredentials(IAppUi value)
        {
            secondaryCredentials = value;
        }

        /// <summary>
        /// The runner the pages hand their background work to (TaskRunnerManager/LoadingHelperHM/
        /// RunnerProvider in the callers): the primary app UI.
        /// </summary>
        public IAppUi GetRunner()
        {
            return GetPrimaryCredentials();
        }

        public Action GetOnRefresh()
        {
            return onRefresh;
        }

        public void SetOnRefresh(Action value)
        {
            onRefresh = value;
        }

        public bool GetIsScanning()
        {
            return isScanning;
        }


        public static bool GetIsPaused()
        {
            return isPaused;
        }

        public static void SetIsPaused(bool value)
        {
            isPaused = value;
        }

        public static bool GetIsAutoConnect()
        {
            return isAutoConnect;
        }


        public static bool GetIsSyncPending()
        {
            return isSyncPending;
        }


        public static bool GetIsNotificationsOn()
        {
            return isNotificationsOn;
        }


        /// <summary>
        /// Long.MinValue when no start was recorded for the reader.
        /// </summary>
        public static long GetLeashingAuthStartTime(string bleGuid)
        {
            long start;
            return bleGuid != null && leashingAuthStartTimes.TryGetValue(bleGuid, out start) ? start : long.MinValue;
        }


        public static void AddLeashingAuthTime(string bleGuid, long time)
        {
            if (bleGuid == null)
            {
                return;
            }
            var times = leashingAuthTimes.GetOrAdd(bleGuid, _ => new List<long>());
            lock (times)
            {
                times.Add(time);
            }
        }

        /// <summary>
        /// The mean of the leashing authentication times recorded for a reader (0 when none is).
        /// </summary>
        public static long GetAverageLeashingAuthTime(string bleGuid)
        {
            List<long> times;
            if (bleGuid == null || !leashingAuthTimes.TryGetValue(bleGuid, out times))
            {
                return 0;
            }
            lock (times)
            {
                long sum = 0;
                foreach (var time in times)
                {
                    sum += time;
                }
                return times.Count == 0 ? 0 : sum / times.Count;
            }
        }

        /// <summary>
        /// Set once a portal's app token has been handed on (UtilsHelper.ConfigServerApi).
        /// </summary>
        public bool requestAuthTaskCompleteUpdateSetting { get; set; }

        /// <summary>
        /// Stand-in for the app-token check, whose engine is not part of this code: no token is
        /// ever accepted, so onResult always gets false.
        /// </summary>
        public void configureToken(string checksum, string version, string variant, string appName, string appNameTest, Action<bool> onResult)
        {
            onResult?.Invoke(false);
        }

        /// <summary>
        /// Stand-in, as configureToken: with no token accepted, no authentication is requested.
        /// </summary>
        public void doCheckAndRequestAuthentication(string valueEncrypted)
        {
        }
    }
}
