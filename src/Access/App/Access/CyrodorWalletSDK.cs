/*
 * Holds glue code for an access client: compile-time build constants, a task extension that routes
 * failures through a shared exception handler, a singleton service that turns callback-based calls
 * on AccessServiceImpl into blocking results, and a translator that echoes keys back.
 * ContinueWithTracking asks GlobalExceptionHandler first, and it falls back to a caller callback
 * or an ErrorPage only when no handler is registered. Handlers are stored per async flow, so each
 * caller sees the handler set in its own execution context.
 */
namespace App.Access
{
    class Config
    {
        public Config() { }
        /// <summary>
        /// Build metadata is held in const fields, so any assembly that reads them gets the values
        /// inlined at compile time, and those values change only when that assembly is rebuilt.
        /// </summary>
        public class BuildInfo
        {
            public const bool IsEnabled = true;

            public const string IsEnabledText = "true";

            public const string BranchName = "remotes/origin/master";

            public const string ShortCommitHash = "3b5056d3b";

            public const string CommitHash = "3b5056d3bd6a07e56cc8e2478741593c7fd46dfc";

            public const string BuildNumber = "11553";

            public const string Prerelease = "";

            public const string Channel = "";
            public BuildInfo() { }
            public class PlaceholderValues
            {
                public const string DefaultIndex = "0";

                public const string DefaultOffset = "0";

                public const string DefaultLimit = "0";
                public PlaceholderValues() { }
            }
            public class ReleaseInfo
            {
                public const string DefaultPage = "0";

                public const string DefaultStart = "0";

                /// <summary>
                /// This literal repeats BuildNumber separately, so changing one does not change the
                /// other.
                /// </summary>
                public const string DefaultBuildNumber = "11553";

                public const string DefaultTag = "";

                public const string DefaultSuffix = "";

                public const string DefaultName = "Default";
                public ReleaseInfo() { }
            }
        }
    }
}
namespace App.Access
{
    using System;
    using Credentials;
    using Xamarin.Forms;

    public static class TaskExtensions
    {
        public static INavigation Navigation;

        /// <summary>
        /// Awaits the task and offers any failure to GlobalExceptionHandler first. If no handler is
        /// registered and a callback is given, the callback runs and the exception is swallowed.
        /// Without a callback, the main page is replaced by an ErrorPage built from category and
        /// message, and the exception is rethrown.
        /// </summary>
        public static async System.Threading.Tasks.Task ContinueWithTracking(this System.Threading.Tasks.Task task, string category, string message, Action callback = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                // ExceptionHandled returns false when no handler is registered, so the fallback
                // below runs in that case.
                if (!(await GlobalExceptionHandler.GetInstance().ExceptionHandled(ex)))
                {
                    var canBubbleException = false;
                    if (callback != null)
                    {
                        callback();
                    }
                    else
                    {
                        try
                        {
                            // Replacing MainPage can fail too; that failure is only logged, so the
                            // original exception is still the one rethrown.
                            Application.Current.MainPage = new ErrorPage(category, message);
                        }
                        catch (Exception pageException)
                        {
                            AccessHelpers.LogDebug(category, pageException.Message);
                        }
                        canBubbleException = true;
                    }
                    if (canBubbleException)
                    {
                        // A bare throw keeps the caught exception's original stack trace.
                        throw;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A lazily created singleton that forwards each call to the AccessServiceImpl instance;
    /// callback-based calls are wrapped so callers get a plain synchronous return value.
    /// </summary>
    public class AccessService : ClientBase
    {
        static AccessService instance;
        AccessService()
        {
            // scopeName comes from the runtime type name, which is AccessService here.
            scopeName = GetType().Name;
        }

        public static AccessService GetInstance()
        {
            if (instance == null)
                instance = new AccessService();

            return instance;
        }

        public string SendRequest(string first, string second, string third, string fourth)
        {
            var owner = this;
            // GetCurrentMethod gives "SendRequest" here, and that name is placed between the two
            // StringTable fragments in both the entry log and the exit log.
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            owner.Log(Resources.StringTable.GetString121() + methodName + Resources.StringTable.GetString122());

            var completion = new System.Threading.Tasks.TaskCompletionSource<string>();
            global::App.Logging.AccessServiceImpl.GetInstance().SendRequest(first, second, third, fourth, (result) =>
            {
                owner.Log(Resources.StringTable.GetString141() + methodName + Resources.StringTable.GetString142());
                // TrySetResult ignores later calls, so a callback that fires twice does not throw
                // and only the first result is returned.
                completion.TrySetResult(result);
            });

            // Result blocks the calling thread until the callback completes the source; if the
            // callback never runs, this call does not return.
            return completion.Task.Result;
        }

        public String ReadFlag()
        {
            var owner = this;
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            owner.Log(Resources.StringTable.GetString121() + methodName + Resources.StringTable.GetString122());

            var completion = new System.Threading.Tasks.TaskCompletionSource<String>();
            global::App.Logging.AccessServiceImpl.GetInstance().ReadFlag((result) =>
            {
                owner.Log(Resources.StringTable.GetString141() + methodName + Resources.StringTable.GetString142());
                completion.TrySetResult(result);
            });

            return completion.Task.Result;
        }

        /// <summary>
        /// Unlike the read methods, IsConnected, ReadDefault and Reset call the implementation
        /// directly and return its outcome without entry or exit logging.
        /// </summary>
        public bool IsConnected()
        {
            return global::App.Logging.AccessServiceImpl.GetInstance().IsConnected();
        }

        public string ReadLatest()
        {
            var owner = this;
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            owner.Log(Resources.StringTable.GetString121() + methodName + Resources.StringTable.GetString122());

            var completion = new System.Threading.Tasks.TaskCompletionSource<string>();
            global::App.Logging.AccessServiceImpl.GetInstance().ReadLatest((result) =>
            {
                owner.Log(Resources.StringTable.GetString141() + methodName + Resources.StringTable.GetString142());
                completion.TrySetResult(result);
            });

            return completion.Task.Result;
        }

        public String ReadDefault()
        {
            return global::App.Logging.AccessServiceImpl.GetInstance().ReadDefault();
        }

        public void Reset()
        {
            global::App.Logging.AccessServiceImpl.GetInstance().Reset();
        }

    }

}

namespace App.Access
{
    /// <summary>
    /// A singleton that dispatches exceptions to a handler held separately for each async flow.
    /// </summary>
    public class GlobalExceptionHandler : Credentials.IExceptionHandler
    {
        private static GlobalExceptionHandler instance;

        // Each background task (TaskRunner.RunInBackground) sets and clears its own handler.
        private static readonly System.Threading.AsyncLocal<System.Action<System.Exception>> handler = new System.Threading.AsyncLocal<System.Action<System.Exception>>();

        public System.Action<System.Exception> ExceptionHandler
        {
            get { return handler.Value; }
            set { handler.Value = value; }
        }

        public static GlobalExceptionHandler GetInstance()
        {
            if (instance == null)
                instance = new GlobalExceptionHandler();

            return instance;
        }

        public System.Threading.Tasks.Task<bool> ExceptionHandled(System.Exception exception, bool flag = false)
        {
            var owner = this;
            var exceptionToHandle = exception;

            // The handler runs on a thread-pool thread, so handlers that touch UI must marshal
            // back themselves. The returned value is false when no handler is registered.
            // The flag parameter is not read.
            return System.Threading.Tasks.Task.Run(() =>
            {
                // Task.Run captures the caller's ExecutionContext, so this read sees the handler
                // set in the flow that called ExceptionHandled, not a value left on the pool
                // thread.
                var action = owner.ExceptionHandler;

                if (action != null)
                    action.Invoke(exceptionToHandle);

                // Any registered handler counts as having handled the exception, whatever it does
                // with it.
                return action != null;
            });
        }
    }
}

namespace App.Access
{
    using System;

    public class TranslatorHelper : Credentials.ITranslatorHelper
    {
        private const String Tag = "DORVETRA TranslatorHelperImpl";

        /// <summary>
        /// Logs the key and returns its enum member name; for a value with no defined member,
        /// ToString gives the number instead.
        /// </summary>
        public String Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY key)
        {
            AccessHelpers.LogDebug(Resources.StringTable.GetString0(), string.Format(Resources.StringTable.GetString1(), key));

            return key.ToString();
        }

        /// <summary>
        /// Logs the key and returns the same string unchanged; a null key is passed through as
        /// null.
        /// </summary>
        public String TranslateKeyString(String key)
        {

            AccessHelpers.LogDebug(Resources.StringTable.GetString2(), (Resources.StringTable.GetString3()) + key);
            return key;
        }
    }
}
