using Authentication;
using Resources;
using System;
using System.Reflection;
using System.Threading.Tasks;
using com.cyrodor.wallet.sdk.lib.Models;

namespace App.Access
{
    /// <summary>
    /// Singleton facade over ProximityMonitor; it also tracks whether a manual authentication has
    /// been started.
    /// </summary>
    public class AuthenticationService
         : ClientBase
    {
        #region singleton
        private static AuthenticationService instance;
         /// <summary>
         /// Set when a manual authentication begins and cleared only by WriteFlag; it is never
         /// reset when that authentication finishes.
         /// </summary>
         private bool authInProgress;

        private AuthenticationService()
        {
            this.scopeName = GetType().Name;
        }

        public static AuthenticationService GetInstance()
        {
            if (instance == null)
                instance = new AuthenticationService();
            return instance;
        }
        #endregion

        #region custom methods
        public new bool ReadFlag()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            bool result = ProximityMonitor.GetInstance().IsEnabled();
            Log(String.Format(StringTable.GetString137(), methodName, result));
            return result;
        }

        public new string WriteFlag(bool syncht)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            // Starting the monitor clears the in-progress flag, which is what allows
            // AuthenticateManually to run again.
            authInProgress = false;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            ProximityMonitor.GetInstance().Start(syncht, (stateResults) =>
            {
                if (!resultSent)
                {
                    Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            });

            return taskCompletionSource.Task.Result;
        }

        public string AuthenticateManually(long timeOut)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            // The check and set below are not atomic, so two concurrent callers could both pass
            // it.
            Log(String.Format(StringTable.GetString138(), authInProgress));
            if (!authInProgress)
            {
                authInProgress = true;
                Log(StringTable.GetString121() + methodName + StringTable.GetString122());

                var taskCompletionSource = new TaskCompletionSource<string>();
                bool resultSent = false;
                // The call blocks until RefreshAccess calls back; the completion log includes the
                // reply text.
                ProximityMonitor.GetInstance().RefreshAccess(timeOut, (stateResults) =>
                {
                    if (!resultSent)
                    {
                        Log(StringTable.GetString141() + methodName + StringTable.GetString142() + stateResults);
                        resultSent = true;
                        taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                    }
                });
                return taskCompletionSource.Task.Result;
            }
            else
            {
                // A repeat call while the flag is set does not reach the monitor and returns a
                // JSON body carrying only the AUTHENTICATE_MANUAL_PROCESSING error code.
                ErrorDetail error = new ErrorDetail();
                error.Code = ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.AUTHENTICATE_MANUAL_PROCESSING);

                DataBody databodym = new DataBody();
                databodym.Error = error;

                String jsondata = databodym.toJson();

                return jsondata;
            }
        }
        #endregion
    }
}
