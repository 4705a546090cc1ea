using App.Logging;
using Resources;
using System.Reflection;
using System.Threading.Tasks;

namespace App.Access
{
    /// <summary>
    /// Singleton facade over CredentialManager; each method blocks until the first callback reply
    /// arrives.
    /// </summary>
    public class AccountService
         : ClientBase
    {
        #region singleton
        private static AccountService instance;

        private AccountService()
        {
            this.scopeName = GetType().Name;
        }

        public static AccountService GetInstance()
        {
            if (instance == null)
                instance = new AccountService();
            return instance;
        }
        #endregion

        #region custom methods
        public new string WriteFlag(bool syncht)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;

            CredentialManager.GetInstance().SyncWithCallback(syncht, (stateResults) =>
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

        /// <summary>
        /// Entry is logged with a different string pair than the other methods; -1 is always passed
        /// as the second range argument.
        /// </summary>
        public string RequestAccountById(long timeOut)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString135() + methodName + StringTable.GetString136());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;

            // Blocks with no timeout of its own; timeOut is only handed to the credential sync.
            CredentialManager.GetInstance().SyncRangeWithCallback(timeOut, -1L, (stateResults) =>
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

        /// <summary>
        /// Like the others but the result is an integer, so the completion source is typed int.
        /// </summary>
        public int CountAccounts(long timeOut, bool syncht)
        {

            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString135() + methodName + StringTable.GetString136());

            var taskCompletionSource = new TaskCompletionSource<int>();
            bool resultSent = false;

            CredentialManager.GetInstance().SyncReaderWithCallback(timeOut, syncht, (stateResults) =>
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
