/*
 * Tracks which accounts are marked as signed out and runs sign-out requests. A list of account ids
 * kept in the shared Configuration is changed by AddUserSignout and RemoveUserSignout and read by
 * IsUserSignoutValid. RequestSignOut checks the operation mode: while it reads Building, the
 * sign-out work is queued, and otherwise it runs at once under RunGuardedAsync. All callers share
 * one lazily created instance, so the stored sign-out callback is shared too.
 */
using com.cyrodor.Access.Models;
using App.Access;
using Resources;
using System;
using System.Collections.Generic;
using System.Reflection;
using com.cyrodor.wallet.sdk.lib.Const;

namespace App.Logging
{
#region Core

    public partial class UserSignoutService : SecureWalletBase
    {

        public static readonly string SessionKey = StringTable.GetString148();

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static UserSignoutService instance = null;

        /// <summary>
        /// Static sets of account ids, so every instance and caller would see the same contents.
        /// </summary>
        private static HashSet<long> processingEventUsers = new HashSet<long>();
        private static HashSet<long> processingAccountUsers = new HashSet<long>();

        /// <summary>
        /// Held until replaced by SetSignoutCallback. It stays null if that is never called.
        /// </summary>
        private Action<string, bool> signoutCallback;

        /// <summary>
        /// Transaction types that we use for filtering
        /// </summary>
        private readonly List<ErrorCodes> eventToClear = new List<ErrorCodes>() { (ErrorCodes)556, (ErrorCodes)70 };
        private readonly List<ErrorCodes> revokeSignoutEvent = new List<ErrorCodes>() { (ErrorCodes)134,
                                                                                        (ErrorCodes)143,
                                                                                        (ErrorCodes)78,
                                                                                        (ErrorCodes)540,
                                                                                        (ErrorCodes)4,
                                                                                        (ErrorCodes)126,
                                                                                        (ErrorCodes)77,
                                                                                        (ErrorCodes)127,
                                                                                        (ErrorCodes)557,
                                                                                        (ErrorCodes)596 };

        /// <summary>
        /// Private constructor
        /// </summary>
        private UserSignoutService()
        {
            // The scope name is the runtime type name, here "UserSignoutService".
            scopeName = GetType().Name;
        }

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static UserSignoutService GetInstance()
        {
            // The instance is created on the first call, and later calls return that same object.
            if (instance == null)
            {
                instance = new UserSignoutService();
            }
            return instance;
        }

        public void SetSignoutCallback(Action<string, bool> callback)
        {
            signoutCallback = callback;
        }

        public Action<string, bool> GetSignoutCallback()
        {
            return signoutCallback;
        }

        /// <summary>
        /// Sign out the user
        /// </summary>
        /// <param name="accountId">Account Id</param>
        public void AddUserSignout(long accountId)
        {
            IList<long> users = Configuration.Get().UserSignoutList;
            // The Contains check keeps ids unique. Adding an id twice leaves one entry.
            if (!users.Contains(accountId))
            {
                users.Add(accountId);
            }
            // The list is assigned back through the property, so any work the Configuration setter
            // does runs after the change.
            Configuration.Get().UserSignoutList = users;
        }

        /// <summary>
        /// Remove the user sign out record
        /// </summary>
        /// <param name="accountId">Account Id</param>
        public void RemoveUserSignout(long accountId)
        {

            IList<long> users = Configuration.Get().UserSignoutList;
            // Removing an id that is absent is a no-op. Because Add keeps ids unique, one Remove
            // clears the account.
            if (users.Contains(accountId))
            {
                users.Remove(accountId);
            }
            Configuration.Get().UserSignoutList = users;
        }

        /// <summary>
        /// Check if the user is still signed out
        /// </summary>
        /// <param name="accountId">Account Id</param>
        private bool IsUserSignoutValid(long accountId)
        {
            // The lookup reads the Configuration list fresh on each call, so it sees the latest
            // Add or Remove. A debug line is logged only when the account is found.
            bool value = Configuration.Get().UserSignoutList.Contains(accountId);
            if (value)
            {
                Cyteno.Core.Services.Log.Debug(StringTable.GetString143(), string.Format(StringTable.GetString144(), accountId));
            }

            return value;
        }

        protected override SWDKErrorCode CheckPrerequisites(bool isRetry = false, bool isMQTTReconnect = false)
        {
            // Always reports success, so no prerequisite check blocks this service before it runs.
            return SWDKErrorCode.SUCCESS;
        }

        public void RequestSignOut(string username, string password, string token, string reason, Action<string> callback = null)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            // In Building mode the sign-out is not run now. It is handed to QueueSignOut, and the
            // queued delegate ignores its result argument.
            if (ReadMode() == OperationMode.Building)
            {
                QueueSignOut(async result => await SignOutAsync(username, password, token, reason, callback));
                return;
            }
            // Outside Building mode the sign-out runs at once, and the caller's callback and this
            // method's name go to RunGuardedAsync.
            RunGuardedAsync(async () => await SignOutAsync(username, password, token, reason, callback), callback, methodName, false, false);
        }

        public bool HasValidCredential()
        {
            var user = SyncService.GetUserManager().GetActiveUser(false);
            // True when the active user has an account with a valid credential. In Building mode
            // it is true even with no user or credential.
            return ((user != null && user.Account != null
                && user.Account.Credential != null
                && user.Account.Credential.IsValid)
                || ReadMode() == OperationMode.Building);
        }
    }

#endregion Core
}
