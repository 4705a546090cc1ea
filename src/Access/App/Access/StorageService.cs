using App.Logging;
using Resources;
using System.Reflection;
using System.Threading.Tasks;

namespace App.Access
{
    /// <summary>
    /// Singleton facade over OrganizationService for company loading and updating, returning the
    /// first reply synchronously.
    /// </summary>
    public class StorageService
         : ClientBase
    {
        #region singleton
        private static StorageService instance;

        private StorageService()
        {
            this.scopeName = GetType().Name;
        }

        public static StorageService GetInstance()
        {
            if (instance == null)
                instance = new StorageService();
            return instance;
        }
        #endregion

        #region custom methods
        public new string ReadSetting(string pin)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            OrganizationService.GetInstance().LoadCompanies(pin, (stateResults) =>
            {
                if (!resultSent)
                {
                    Log(StringTable.GetString141() + methodName + StringTable.GetString142());
                    resultSent = true;

                    taskCompletionSource.TrySetResult(stateResults);  // Attempt to set result
                }
            }, true);

            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// otp, pin and syncht are forwarded unchanged; the call blocks until the first reply
        /// arrives.
        /// </summary>
        public string RequestStorageEntry(string otp, string pin, bool syncht)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            Log(StringTable.GetString121() + methodName + StringTable.GetString122());

            var taskCompletionSource = new TaskCompletionSource<string>();
            bool resultSent = false;
            OrganizationService.GetInstance().UpdateCompany(otp, pin, syncht, (stateResults) =>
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
