using App.Logging;
using Resources;
using System.Reflection;
using System.Threading.Tasks;

namespace App.Access
{
    /// <summary>
    /// Singleton facade that runs the card-system sync and returns its first reply synchronously.
    /// </summary>
    public class SessionService
         : ClientBase
    {
        #region singleton
        private static SessionService instance;

        private SessionService()
        {
            this.scopeName = GetType().Name;
        }

        public static SessionService GetInstance()
        {
            if (instance == null)
                instance = new SessionService();
            return instance;
        }
        #endregion

        #region custom methods
        /// <summary>
        /// Blocks until SyncCardSystems calls back; later callbacks are ignored and there is no
        /// timeout.
        /// </summary>
        public new string ReadFlag()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            CardSystemSync.GetInstance().SyncCardSystems((stateResults) =>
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
