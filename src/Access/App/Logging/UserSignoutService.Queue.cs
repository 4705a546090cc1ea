using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using App.Access;
using com.cyrodor.wallet.sdk.lib.Const;

namespace App.Logging
{
    public partial class UserSignoutService
    {
        private readonly Queue<Func<bool, Task>> queuedSignOuts = new Queue<Func<bool, Task>>();

        /// <summary>
        /// Keeps a sign-out until the queue is run.
        /// </summary>
        private void QueueSignOut(Func<bool, Task> signOut)
        {
            queuedSignOuts.Enqueue(signOut);
        }

        /// <summary>
        /// Runs the queued sign-outs in order.
        /// </summary>
        public async Task RunQueuedSignOuts()
        {
            while (queuedSignOuts.Count > 0)
            {
                await queuedSignOuts.Dequeue()(true);
            }
        }

        /// <summary>
        /// Signs the named active user out on this device: the account is listed as signed out
        /// and the sign-out callback learns of it.
        /// </summary>
        private async Task SignOutAsync(string username, string password, string token, string reason, Action<string> callback)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            User user = SyncService.GetUserManager().GetActiveUser(false);
            if (user == null || !string.Equals(user.UserName, username, StringComparison.OrdinalIgnoreCase))
            {
                ReportError(SWDKErrorCode.USER_DOESNT_EXIST, callback, methodName);
                return;
            }

            AddUserSignout(user.AccountID);
            GetSignoutCallback()?.Invoke(reason, true);
            ReportErrorWithOptions(SWDKErrorCode.SUCCESS, callback, methodName, true);
        }
    }
}
