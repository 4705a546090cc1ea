/*
 * Reports exceptions to the server through the main client's request queue. SendReport drops three
 * kinds of exception: those whose stack trace points into the SDK module, AggregateExceptions
 * wrapping a disposed "Window", and those GetErrorCode rejects. It then reads the active user's
 * account and name, falling back to -1 and a placeholder name, and sends in the background.
 * GetCrashMessage builds the text, which is wrapped as JSON with a level, and a report that is
 * refused or fails is saved through ManagerRegistry.Crashes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Models;

namespace Platform
{
    public static partial class CrashReporter
    {
        private const string LOG_BANNER = "++++[cyrodor-Access]++++";
        private const string LEVEL = "LEVEL";
        private const string MSG = "MSG";
        private const string LOG_PREFIX = "[CrashingService]";
        private const int IGNORED_ERROR = -5;
        private static IList<Type> ignoreCrashTypes;
        private static IList<ErrorCodes> allowSendingCrashTypes;
        private static string __buildNumber;
        private static readonly Dictionary<int, CrashRecord> crashRecords;

        /// <summary>
        /// The build number is read once from Device.Info and cached. If reading throws, the "-"
        /// placeholder is cached instead, so the lookup is not retried on later reports.
        /// </summary>
        private static string BuildNumber
        {
            get
            {
                if (__buildNumber == null)
                {
                    try
                    {
                        __buildNumber = Device.Info.AppBuildNumber;
                    }
                    catch (Exception)
                    {
                        __buildNumber = Constants.UNKNOWN_BUILD_NUMBER;
                    }
                }
                return __buildNumber;
            }
        }

        private static Task<bool> trySendReport(long accountID, string userName, string title, string crashDetails, ErrorLevel type = ErrorLevel.Crash)
        {
            Log.Debug(LOG_PREFIX, Constants.LOG_TRYING_TO_SEND_CRASH);

            return doSendRequest(accountID, userName, title, crashDetails, type);
        }

        /// <summary>
        /// Returns true only when the exception has a stack trace containing "prisonsdk" in any
        /// letter case; a null exception is never skipped here.
        /// </summary>
        private static bool ignoreCrashReportSending(Exception e)
        {
            return e != null && !e.StackTrace.IsNullOrEmpty() && e.StackTrace.ToLower().Contains(Constants.SEARCH_PRISONSDK);
        }

        public static void SendReport(string title, Exception e, ErrorLevel level = ErrorLevel.Crash)
        {
            if (ignoreCrashReportSending(e))
            {
                Log.Exception(LOG_PREFIX, Constants.LOG_CRASH_IS_SDK, e);
                return;
            }

            // Only an AggregateException whose direct InnerException is an ObjectDisposedException
            // named "Window" is skipped. The same exception thrown on its own, or nested deeper,
            // still goes on to GetErrorCode.
            AggregateException aggregateError = e as AggregateException;
            if (aggregateError != null && aggregateError.InnerException is ObjectDisposedException && (aggregateError.InnerException as ObjectDisposedException).ObjectName == Constants.OBJECT_DISPOSED_NAME)
            {
                Log.Exception(LOG_PREFIX, Constants.LOG_IGNORE_CRASH, e);
                return;
            }

            // These fallbacks are sent when there is no active user or the lookup throws; a lookup
            // failure is only logged and never stops the report.
            long accountID = -1;
            string userName = Constants.UNKNOWN_USERNAME;
            int shouldSend = GetErrorCode(e);

            if (shouldSend < 0)
            {
                return;
            }

            try
            {
                User user = ManagerRegistry.Users.GetActiveUser(false);
                if (user != null)
                {
                    accountID = user.AccountID;
                    userName = user.UserName;
                }
            }
            catch (Exception ex)
            {
                LogStatus(LOG_PREFIX, Constants.LOG_USER_BYPASS + ex.Message);
            }

            // The send runs on the thread pool and SendReport returns at once, so callers never
            // wait on the network, and the send's result is discarded.
            Task.Run(async () =>
            {
                await trySendReport(accountID, userName, title, GetCrashMessage(e, shouldSend), level);
            });
        }

        /// <summary>
        /// Sends a stored report again; CrashManager deletes the record when this returns true.
        /// </summary>
        public static Task<bool> Send(long accountID, string userName, JSONObject json)
        {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetRequestQueue().Send(accountID, userName, json);
        }

        /// <summary>
        /// A report that cannot be sent now is stored, so CrashManager.Resend sends it later.
        /// </summary>
        private static async Task<bool> doSendRequest(long accountID, string userName, string title, string crashDetails, ErrorLevel type)
        {
            // The payload carries the level's enum name under "LEVEL" and, under "MSG", the title,
            // a newline and the details. The same object is stored if sending fails.
            var json = new JSONObject().Put(LEVEL, type.ToString()).Put(MSG, title + Environment.NewLine + crashDetails);
            try
            {
                if (await Send(accountID, userName, json))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogStatus(LOG_PREFIX, ex.Message);
            }
            // Reached both when Send returns false and when it throws; each failed attempt stores
            // a new Crash stamped with the current UTC ticks.
            await ManagerRegistry.Crashes.Set(new Crash(DateTime.UtcNow.Ticks, userName, json));
            return false;
        }

        /// <summary>
        /// IGNORED_ERROR for an ignored exception type or a server error code not allowed for
        /// sending; otherwise the server error code, or 0 for any other exception.
        /// </summary>
        private static int GetErrorCode(Exception e)
        {
            // Type matching is exact, so a subclass of an ignored type is not ignored. A null list
            // counts as empty, so with allowSendingCrashTypes null every ServiceException is
            // ignored.
            if (e != null && ignoreCrashTypes != null && ignoreCrashTypes.Contains(e.GetType()))
            {
                return IGNORED_ERROR;
            }
            if (e is global::App.Auth.ServiceException serviceError)
            {
                var code = serviceError.GetExceptionCode();
                // An allowed code with a negative numeric value is still dropped by SendReport's
                // check, and one equal to 0 is sent with no code line.
                return allowSendingCrashTypes != null && allowSendingCrashTypes.Contains(code) ? (int)code : IGNORED_ERROR;
            }
            return 0;
        }

        private static string GetCrashMessage(Exception e, int errorCode)
        {
            // With errorCode 3 the text is the banner, the build number, "3" and e.ToString() on
            // separate lines. With 0 the code line is left out, and a null e adds nothing after
            // the build number.
            return LOG_BANNER + Environment.NewLine + BuildNumber + Environment.NewLine + (errorCode > 0 ? errorCode + Environment.NewLine : string.Empty) + e;
        }

        private static void LogStatus(string tag, string methodName)
        {
            Log.Debug(LOG_PREFIX, tag + Constants.LOG_LIST_STATUS + methodName);
        }

        private class CrashRecord
        {
            public long Handle;
            public int attempts;
        }

        public static class Constants
        {
            public static readonly string UNKNOWN_BUILD_NUMBER = "-";
            public static readonly string SEARCH_PRISONSDK = "prisonsdk";
            public static readonly string OBJECT_DISPOSED_NAME = "Window";
            public static readonly string UNKNOWN_USERNAME = "unknown@mail.com";
            public static readonly string LOG_TRYING_TO_SEND_CRASH = "Trying to send Crash Report...";
            public static readonly string LOG_CRASH_IS_SDK = "Ignored because the error is in the prison sdk module.";
            public static readonly string LOG_IGNORE_CRASH = "Ignoring a crash";
            public static readonly string LOG_USER_BYPASS = "Not send name to prisonapp crash service. Error: ";
            public static readonly string LOG_LIST_STATUS = " current status: ";
        }
    }
}
