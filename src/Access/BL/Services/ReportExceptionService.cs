using System.Threading.Tasks;
using Cyteno.Core.JSON;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Services
{
    /// <summary>
    /// Posts an exception event to the server's log service for the active user, through the
    /// same sender as the crash reports.
    /// </summary>
    public class ReportExceptionService
    {
        private const string TAG = "TAG";
        private const string MESSAGE = "MESSAGE";
        private const string STACK_TRACE = "STACK_TRACE";
        private static ReportExceptionService instance;

        public static ReportExceptionService GetInstance()
        {
            if (instance == null)
            {
                instance = new ReportExceptionService();
            }
            return instance;
        }

        /// <summary>
        /// True when the server accepted the event; a failed request throws to the caller.
        /// </summary>
        public async Task<bool> PostAsyncAfter(ExceptionLog log)
        {
            long accountID = -1;
            string userName = CrashReporter.Constants.UNKNOWN_USERNAME;
            User user = ManagerRegistry.Users.GetActiveUser(false);
            if (user != null)
            {
                accountID = user.AccountID;
                userName = user.UserName;
            }

            var json = new JSONObject().Put(TAG, log.Tag).Put(MESSAGE, log.Message).Put(STACK_TRACE, log.StackTrace);
            return await CrashReporter.Send(accountID, userName, json);
        }
    }
}
