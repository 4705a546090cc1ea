/*
 * Runs sync operations through one shared SyncManager. Each public Sync method packs `this`, the
 * caller's callback, its own method name and its other arguments into a small closure object. It
 * then hands that closure's Run to RunGuardedAsync with the same callback and name. Sync2,
 * SyncCancellable and SyncTimed pass false, false as the last two arguments, while SyncWithContext
 * and SyncByKey pass true, true. Of the nested closures, AvatarSyncClosure fetches an avatar file
 * and writes its path onto the wallet user, and CompanyUserClosure feeds an account, a company and
 * a last-index flag into SetUser.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using App.Access;
using App.Logging;
using com.cyrodor.Access.Models;

namespace Credentials {
    public partial class SyncManager : SecureWalletBase {
        /// <summary>
        /// Callback exposed through GetLogger and SetLogger; the Sync methods do not read this
        /// field and use their own callback argument instead.
        /// </summary>
        private Action<string> logger;
        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static SyncManager instance;

        /// <summary>
        /// Returns the callback set through SetLogger.
        /// </summary>
        public Action<string> GetLogger() {
            return logger;
        }

        /// <summary>
        /// Replaces the stored callback; passing null clears it, so GetLogger returns null
        /// afterwards.
        /// </summary>
        public void SetLogger(Action<string> value) {
            logger = value;
        }

        /// <summary>
        /// Private so GetInstance is the only way to get an instance; scopeName takes the runtime type
        /// name.
        /// </summary>
        private SyncManager () {
            scopeName = (GetType()).Name;
        }

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        /// <returns></returns>
        public static SyncManager GetInstance() {
            // Creates the instance only on first use; every later call returns the same object.
            if (instance == null) {
                instance = new SyncManager ();
            }
            return instance;
        }

        public void Sync2(Action<string> callback) {
            SimpleSyncClosure closure = new SimpleSyncClosure();
            closure.manager = this;
            closure.callback = callback;
            // MethodBase.GetCurrentMethod().Name yields this method's own name, "Sync2", which
            // travels with the callback into RunGuardedAsync.
            closure.methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(new Func<Task>(closure.Run), closure.callback, closure.methodName, false, false);
        }

        public void SyncCancellable(Action<string> callback, CancellationToken cancellationToken = default(CancellationToken)) {
            CancellableSyncClosure closure = new CancellableSyncClosure();
            closure.manager = this;
            closure.callback = callback;
            // With the default argument the token is CancellationToken.None, which never signals
            // cancellation.
            closure.cancellationToken = cancellationToken;
            closure.methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(new Func<Task>(closure.Run), closure.callback, closure.methodName, false, false);
        }

        public void SyncWithContext(string key, string label, string source, Action<string> callback) {
            ContextSyncClosure closure = new ContextSyncClosure();
            closure.key = key;
            closure.source = source;
            closure.manager = this;
            closure.callback = callback;
            closure.label = label;
            closure.methodName = MethodBase.GetCurrentMethod().Name;
            // Unlike Sync2, SyncCancellable and SyncTimed, this call passes true for both trailing
            // flags, as SyncByKey does.
            RunGuardedAsync(new Func<Task>(closure.Run), closure.callback, closure.methodName, true, true);
        }

        public void SyncTimed(long ticks, string label, Action<string> callback) {
            TimedSyncClosure closure = new TimedSyncClosure();
            closure.manager = this;
            closure.callback = callback;
            closure.ticks = ticks;
            closure.label = label;
            closure.methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(new Func<Task>(closure.Run), closure.callback, closure.methodName, false, false);
        }

        public void SyncByKey(string key, Action<string> callback) {
            StringSyncClosure closure = new StringSyncClosure();
            closure.manager = this;
            closure.callback = callback;
            closure.key = key;
            closure.methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(new Func<Task>(closure.Run), closure.callback, closure.methodName, true, true);
        }

        private sealed partial class SimpleSyncClosure {
            public SyncManager manager;
            public Action<string> callback;
            public string methodName;
        }

        private sealed class AvatarSyncClosure {
            public User accessUser;
            public com.cyrodor.wallet.sdk.lib.Models.User walletUser;
            public SimpleSyncClosure simpleClosure;

            internal async Task Run() {
                SyncRequest request = new SyncRequest();
                request.SetFileName(accessUser.AvatarUrl);
                request.SetUseLocal(true);
                request.SetAccountId(accessUser.AccountID);
                request.SetUserId(accessUser.ID);
                // The user ID is passed a second time as a string, and the call uses
                // default(CancellationToken), so nothing can cancel it.
                MediaFile mediaFile = await SyncService.GetSyncApi().Sync(request, false, accessUser.ID.ToString(), true, default(CancellationToken));
                // If Sync returns null, or GetFullPath returns null, the ?? keeps the wallet
                // user's current AvatarUrl; otherwise the full path replaces it.
                walletUser.AvatarUrl = mediaFile?.GetFullPath() ?? walletUser.AvatarUrl;
                // Uses the closure's own callback, not the manager's current logger.
                simpleClosure.manager.ReportErrorWithOptions(walletUser, simpleClosure.callback, simpleClosure.methodName, true);
            }
        }

        private sealed partial class CancellableSyncClosure {
            public SyncManager manager;
            public Action<string> callback;
            public string methodName;
            public CancellationToken cancellationToken;
        }

        private sealed partial class ContextSyncClosure {
            public string key;
            public string source;
            public SyncManager manager;
            public Action<string> callback;
            public string methodName;
            public string label;
        }

        private sealed class AccountFilter {
            public Account account;

            internal bool MatchesAccount(User user) {
                // Compares the user's AccountID with the captured account's ID, so one filter
                // instance always tests against the same account.
                return user.AccountID == account.ID;
            }
        }

        private sealed class CompanyListClosure {
            public IList<Company> companies;
            /// <summary>
            /// Position within companies; CompanyUserClosure compares it with companies.Count.
            /// </summary>
            public int index;
            public AccountFilter accountFilter;
        }

        private sealed class CompanyUserClosure {
            public Company company;
            public CompanyListClosure companyClosure;

            internal async Task<User> RunAsync() {
                // The fourth argument is true only when index equals companies.Count; with three
                // companies, index 3 gives true and index 2 gives false.
                return await SyncService.GetAuthenticateManager().SetUser(companyClosure.accountFilter.account, company, null, companyClosure.index == companyClosure.companies.Count, default(CancellationToken));
            }
        }

        private sealed partial class TimedSyncClosure {
            public SyncManager manager;
            public Action<string> callback;
            public string methodName;
            public long ticks;
            public string label;
        }

        private sealed partial class StringSyncClosure {
            public SyncManager manager;
            public Action<string> callback;
            public string methodName;
            public string key;
        }
    }
}
