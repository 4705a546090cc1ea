/*
 * Creates one shared instance on first request, loading the user repository when it is built. It
 * holds an auto-open flag and a filter supplied by the caller, and passes app events through that
 * filter after writing a debug line.
 */
using System;
using System.Threading;
using com.cyrodor.Access.Models;
using Messages;
using Cyteno.Core.Services;

namespace AccessControl {
    public class AccessManager {
        private static readonly string TAG = typeof(AccessManager).FullName;

        public bool AutoOpen { get; set; }
        public Func<AppEvent, bool> AppEventFilter { get; set; }

        #region singleton

        private static AccessManager _instance = null;

        /// <summary>
        /// The first call creates the instance and later calls return it.
        /// </summary>
        public static AccessManager GetInstance () {
            if (_instance == null) {
                _instance = new AccessManager();
            }
            return _instance;
        }


        private AccessManager () {
            // init
            UserRepository.instance();
        }

        #endregion

        protected bool AppEventHandler (AppEvent arg) {
            Dbg(LogMessages.D());
            // With no filter set the event is rejected (false).
            return AppEventFilter != null && AppEventFilter.Invoke(arg);
        }

        private void Dbg (String str) {
            Log.Debug(TAG, String.Format(LogMessages.d(), Thread.CurrentThread.ManagedThreadId, str));
        }
    }
}
