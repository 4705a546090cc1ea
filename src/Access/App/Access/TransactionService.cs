using App.Logging;
using Resources;
using System.Reflection;
using System.Threading.Tasks;

namespace App.Access
{
    /// <summary>
    /// Singleton facade over AccessHistorySync; both methods block until the first callback reply.
    /// </summary>
    public class TransactionService
         : ClientBase
    {
        #region singleton
        private static TransactionService instance;

        private TransactionService()
        {
            this.scopeName = GetType().Name;
        }

        public static TransactionService GetInstance()
        {
            if (instance == null)
                instance = new TransactionService();
            return instance;
        }
        #endregion

        #region custom methods
        /// <summary>
        /// Both ids are passed through unchanged to the access-event sync.
        /// </summary>
        public string RequestTransaction(long accountId, long deviceId)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            AccessHistorySync.GetInstance().SyncAccessEvents(accountId, deviceId, (stateResults) =>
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

        public string RequestTransactionDetail(long profileID, long deviceID, int accountType, int accountStatus)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;

            // The first argument is always null here; the remaining values are forwarded in the
            // order received.
            AccessHistorySync.GetInstance().SyncUserAccessEvents(null, profileID, deviceID,  accountType, accountStatus, (stateResults) =>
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
        #endregion
    }
}
