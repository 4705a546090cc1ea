/*
 * Turns callback-based LoginManager sign-in, session and account requests into synchronous calls
 * that return the reply string. A single lazily created GatewayProxy is shared, while each public
 * method builds its own private callback holder, so the only shared state is the singleton
 * reference and the inherited log scope. Control goes from a public method through base.Log, into
 * a LoginManager method that receives the holder's OnResult as an Action<string>, and back to the
 * caller once OnResult completes the holder's TaskCompletionSource. The holder writes its result
 * line through WriteLog because two public methods hide the ClientBase members ReadSetting and
 * Log.
 */
namespace App.Access
{
    using System;
    using System.Reflection;
    using System.Threading.Tasks;
    using App.Logging;
    using Resources;

    /// <summary>
    /// Wraps each asynchronous LoginManager call in a blocking method that returns the result text.
    /// Every public call follows the same steps: build a per-call callback holder, log the start,
    /// create a fresh TaskCompletionSource, start the call, then block on Task.Result until the
    /// callback supplies a value.
    /// </summary>
    public class GatewayProxy : ClientBase
    {
        /// <summary>
        /// Shared single instance created lazily by GetInstance. There is no lock, so two threads
        /// reaching GetInstance at once can each construct an instance; each works the same, but only
        /// the last one assigned is kept.
        /// </summary>
        private static GatewayProxy instance;

        /// <summary>
        /// Private so that instances come only from GetInstance. scopeName is inherited from
        /// ClientBase and is replaced here with the runtime type name, so log lines from this class
        /// carry that name instead of the string-table default.
        /// </summary>
        private GatewayProxy()
        {
            // For an instance built by GetInstance the runtime type is GatewayProxy, so the start
            // and result log lines of each call are written under that scope name.
            this.scopeName = base.GetType().Name;
        }

        /// <summary>
        /// Callers may keep the returned object; replies are held in per-call holders, so sharing
        /// this one instance does not let one call's reply reach another call's wait.
        /// </summary>
        public static GatewayProxy GetInstance()
        {
            // The field is never reset in this class, so after the first assignment later calls
            // skip construction and return the stored reference.
            if (instance == null)
            {
                // The constructor only sets scopeName, so an extra instance made by a race carries
                // no other state that could differ from the kept one.
                instance = new GatewayProxy();
            }
            // Later calls return this same reference, so the scopeName set once in the constructor
            // applies to every gateway call made through it.
            return instance;
        }

        /// <summary>
        /// Exists so the nested callback classes can log. They hold a GatewayProxy reference but
        /// cannot reach the protected base Log through it, and the public Log on this class is
        /// hidden by the new sign-in method of that name.
        /// </summary>
        private void WriteLog(string message)
        {
            // Calls ClientBase.Log through base; an unqualified Log here would bind to the hiding
            // auth-code method and start a sign-in instead of writing a debug line.
            base.Log(message);
        }

        /// <summary>
        /// Blocks the calling thread until LoginWithPassword reports back. If the callback is never
        /// invoked, this call never returns. If it is invoked on the same thread that is waiting,
        /// for example a UI thread that the SDK posts back to, the wait deadlocks.
        /// </summary>
        public string Query(string username, string password)
        {
            // Its fields are public so this method can fill them in before the OnResult delegate
            // is handed to LoginManager.
            QueryCallback callback = new QueryCallback();
            callback.owner = this;
            // Names the log entry after the gateway method rather than the LoginManager call.
            // Every callback kind reuses this field when it logs the result.
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            // base.Log is needed because plain Log would resolve to the hiding sign-in method; the
            // start line is the method name placed between string-table entries 121 and 122, so
            // for this method the name inserted is Query.
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            // A new source is made per call, so each blocking wait sees only its own reply. The
            // callback holder is also new per call, which keeps concurrent calls from sharing the
            // completed flag.
            callback.completion = new TaskCompletionSource<string>();
            // A bool field already defaults to false on a new holder, so this assignment changes
            // nothing for a fresh object; it keeps each method's setup sequence the same.
            callback.completed = false;
            // The completion must be assigned before this line. Some LoginManager calls may invoke
            // the callback synchronously, and OnResult would then dereference a null completion.
            LoginManager.GetInstance().LoginWithPassword(username, password, new Action<string>(callback.OnResult));
            // Task.Result waits without a timeout. If a faulted task reached here it would surface
            // as an AggregateException, although the shown callbacks only ever set a result.
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Same blocking pattern as Query, forwarding username and idToken to LoginWithGoogle;
        /// whatever string the callback receives, null included, is returned unchanged.
        /// </summary>
        public string Submit(string username, string idToken)
        {
            SubmitCallback callback = new SubmitCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // If LoginWithGoogle throws before calling back, the exception leaves Submit at once
            // and the start line stays logged with no matching result line.
            LoginManager.GetInstance().LoginWithGoogle(username, idToken, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Forwards username and token to LoginWithOAuth and blocks until that call's first reply.
        /// </summary>
        public string Update(string username, string token)
        {
            UpdateCallback callback = new UpdateCallback();
            callback.owner = this;
            // Inside Update, GetCurrentMethod reports Update, so both log lines name the gateway
            // method and not LoginWithOAuth.
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().LoginWithOAuth(username, token, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Hides ClientBase.ReadSetting, which reads secure storage and returns an object. This
        /// version starts a username sign-in instead, so inside this class a secure-storage read
        /// must be written as base.ReadSetting.
        /// </summary>
        public new string ReadSetting(string username)
        {
            // Despite the inherited name, this holder serves a LoginWithUsername call; the reply
            // string, not a stored setting, is what ReadSetting returns here.
            LookupCallback callback = new LookupCallback();
            callback.owner = this;
            // The name captured here is ReadSetting, so the log lines for this sign-in read like a
            // settings access.
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().LoginWithUsername(username, new Action<string>(callback.OnResult));
            // The wait is the same unbounded Task.Result as in the other methods, so a caller
            // expecting a quick settings read may block for as long as the sign-in takes.
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Passes accountId first and username second to RemoveAccount, the same order in which
        /// this method receives them.
        /// </summary>
        public string Remove(string accountId, string username)
        {
            RemoveCallback callback = new RemoveCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // The reply is returned without any parsing or check in this class; interpreting it is
            // left to the caller.
            LoginManager.GetInstance().RemoveAccount(accountId, username, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Takes an account id and a pin and sends them to ResumeAccountSession; Publish sends the
        /// same two values to RestoreAccountSession instead.
        /// </summary>
        public string Search(string accountId, string pin)
        {
            SearchCallback callback = new SearchCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // The false flag is passed straight to ResumeAccountSession. Publish calls
            // RestoreAccountSession with true, so these two are not interchangeable.
            LoginManager.GetInstance().ResumeAccountSession(accountId, pin, false, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Forwards username and otp to LoginWithOtp; no trimming or validation of the code happens
        /// here.
        /// </summary>
        public string Store(string username, string otp)
        {
            StoreCallback callback = new StoreCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().LoginWithOtp(username, otp, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// The three caller values reach ResolveCompanySession in the order received: accountId,
        /// organizationId, otp.
        /// </summary>
        public string Transfer(string accountId, string organizationId, string otp)
        {
            TransferCallback callback = new TransferCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // The fourth argument is fixed at true; callers cannot choose it.
            LoginManager.GetInstance().ResolveCompanySession(accountId, organizationId, otp, true, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// The three strings go to RequestAccountByCompany in the order received, followed by the
        /// long value named index.
        /// </summary>
        public string TransferWithLimit(string email, string token, string captchaKey, long index)
        {
            TransferWithLimitCallback callback = new TransferWithLimitCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // The long limit is passed through to RequestAccountByCompany without any range check
            // here. Zero or negative values reach the callee as given.
            LoginManager.GetInstance().RequestAccountByCompany(email, token, captchaKey, index, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Forwards username and ssoResponse to LoginWithSso; the response text is passed as
        /// received, with no decoding in this class.
        /// </summary>
        public string Import(string username, string ssoResponse)
        {
            ImportCallback callback = new ImportCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().LoginWithSso(username, ssoResponse, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Sends username, pin and relayState to ScheduleActivationCheck, in that order, and waits
        /// for its reply.
        /// </summary>
        public string Export(string username, string pin, string relayState)
        {
            ExportCallback callback = new ExportCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleActivationCheck(username, pin, relayState, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Passes email and password to ScheduleEmailLogin; Query, by contrast, sends a username
        /// and password to LoginWithPassword.
        /// </summary>
        public string Sync(string email, string password)
        {
            SyncCallback callback = new SyncCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleEmailLogin(email, password, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Sends username and token to ScheduleTokenLogin; Update sends the same pair of parameter
        /// kinds to LoginWithOAuth.
        /// </summary>
        public string Merge(string username, string token)
        {
            MergeCallback callback = new MergeCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleTokenLogin(username, token, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Hides ClientBase.Log. A call to Log on this class starts an auth-code sign-in and blocks
        /// until it finishes, so the class's own logging has to go through base.Log or WriteLog.
        /// </summary>
        public new string Log(string code)
        {
            // A caller that meant to write a debug line here will instead send code to
            // LoginWithAuthCode and block until it replies.
            LoadCallback callback = new LoadCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            // Written as base.Log: an unqualified Log call inside this method would call this same
            // method again before reaching LoginManager and recurse until the stack overflows.
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().LoginWithAuthCode(code, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Forwards only the username to ScheduleLogout and returns that call's single reply.
        /// </summary>
        public string Save(string username)
        {
            SaveCallback callback = new SaveCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleLogout(username, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Passes usernamePrefix and samlResponse to ScheduleSamlLogin unchanged; what form the
        /// first value must take is decided by the callee.
        /// </summary>
        public string Replace(string usernamePrefix, string samlResponse)
        {
            ReplaceCallback callback = new ReplaceCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleSamlLogin(usernamePrefix, samlResponse, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Sends the username to ScheduleAuthorize and returns that call's reply.
        /// </summary>
        public string Delete(string username)
        {
            DeleteCallback callback = new DeleteCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleAuthorize(username, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Sends the username to ScheduleSamlServerLookup; the returned string is the callee's
        /// reply as given.
        /// </summary>
        public string Fetch(string username)
        {
            FetchCallback callback = new FetchCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleSamlServerLookup(username, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Hands the username to ScheduleDeviceCheck and blocks in the same way as the other
        /// wrappers.
        /// </summary>
        public string Verify(string username)
        {
            VerifyCallback callback = new VerifyCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleDeviceCheck(username, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// The third argument is optional. A null value is forwarded unchanged to
        /// ScheduleUserLookup, so the callee decides what an absent value means.
        /// </summary>
        public string Apply(string username, string captchaCode, string captchaKey = null)
        {
            // Optional parameter defaults are bound at the call site, so callers already compiled
            // against this signature keep passing null even if the default here is changed.
            ApplyCallback callback = new ApplyCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleUserLookup(username, captchaCode, captchaKey, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// As with Apply, the optional third argument is forwarded as null when it is omitted.
        /// </summary>
        public string Commit(string username, string password, string confirmation = null)
        {
            CommitCallback callback = new CommitCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // Sends username, password and confirmation to ScheduleUserValidation; this class does
            // not compare password and confirmation itself.
            LoginManager.GetInstance().ScheduleUserValidation(username, password, confirmation, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Sends the phone number to ScheduleOtpDelivery; Close sends a phone number to
        /// ScheduleCallLookup with the same pattern.
        /// </summary>
        public string Open(string phoneNumber)
        {
            OpenCallback callback = new OpenCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleOtpDelivery(phoneNumber, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        public string Publish(string accountId, string pin)
        {
            PublishCallback callback = new PublishCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            // Compared with Search, this wrapper differs both in the LoginManager method called
            // and in the flag, which here is fixed at true.
            LoginManager.GetInstance().RestoreAccountSession(accountId, pin, true, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// The phone number is forwarded unchanged; no format check is made in this class.
        /// </summary>
        public string Close(string phoneNumber)
        {
            CloseCallback callback = new CloseCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().ScheduleCallLookup(phoneNumber, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        /// <summary>
        /// Hands the username to TryResumeSession; any success or failure signal in the reply
        /// string must be read by the caller.
        /// </summary>
        public string Check(string username)
        {
            CheckCallback callback = new CheckCallback();
            callback.owner = this;
            callback.methodName = MethodBase.GetCurrentMethod().Name;
            base.Log(StringTable.GetString121() + callback.methodName + StringTable.GetString122());
            callback.completion = new TaskCompletionSource<string>();
            callback.completed = false;
            LoginManager.GetInstance().TryResumeSession(username, new Action<string>(callback.OnResult));
            return callback.completion.Task.Result;
        }

        // Nested Types
        private sealed class QueryCallback
        {
            // Fields
            public bool completed;
            /// <summary>
            /// The owner reference is needed only so the result can be logged through WriteLog.
            /// </summary>
            public GatewayProxy owner;
            /// <summary>
            /// Copied in by the gateway method so the result line names that method rather than
            /// this holder class.
            /// </summary>
            public string methodName;
            /// <summary>
            /// Belongs to this holder alone; its Task is what the gateway method blocks on, and
            /// only OnResult completes it.
            /// </summary>
            public TaskCompletionSource<string> completion;

            // Methods
            public QueryCallback()
            {
            }

            /// <summary>
            /// Only the first reply is used. Later replies are dropped without being logged, so one
            /// start log line pairs with at most one result line. The flag is a plain bool without
            /// a lock, so two replies racing on different threads can both pass the check.
            /// TrySetResult still keeps just one value, but two result lines may then be logged.
            /// </summary>
            internal void OnResult(string result)
            {
                // Worked case: if LoginManager replies with "a" and then "b", the first call logs,
                // sets the flag and completes with "a"; the second finds completed true, and the
                // caller still gets "a".
                if (!completed)
                {
                    // The result is logged before the waiter is released, so this line always
                    // comes before anything the caller logs after the call returns. Only this
                    // callback uses string 159 as the ending; all the other callbacks use 142.
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString159());
                    // Set before TrySetResult. A reply that re-enters from code resumed by the
                    // result therefore sees the flag already set and is ignored.
                    completed = true;
                    // TrySetResult is used instead of SetResult, so a second completion does not
                    // throw even if it gets past the flag check.
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Per-call holder for Submit and its LoginWithGoogle call; it behaves like QueryCallback
        /// except that its result line ends with entry 142 instead of 159.
        /// </summary>
        private sealed class SubmitCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public SubmitCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    // Only the method name between entries 141 and 142 is logged; the result
                    // string itself never reaches the log.
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder used only by Update for its LoginWithOAuth call.
        /// </summary>
        private sealed class UpdateCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public UpdateCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    // Completing here releases the thread blocked in Update on Task.Result.
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for the hiding ReadSetting method, so its logged method name is ReadSetting.
        /// </summary>
        private sealed class LookupCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public LookupCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Remove; one instance serves one RemoveAccount call.
        /// </summary>
        private sealed class RemoveCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public RemoveCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Search's ResumeAccountSession call; PublishCallback plays the same role for
        /// RestoreAccountSession.
        /// </summary>
        private sealed class SearchCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public SearchCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Store and its LoginWithOtp call.
        /// </summary>
        private sealed class StoreCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public StoreCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Transfer's ResolveCompanySession call.
        /// </summary>
        private sealed class TransferCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public TransferCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for TransferWithLimit; it never sees the index value, only the reply.
        /// </summary>
        private sealed class TransferWithLimitCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public TransferWithLimitCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Import's LoginWithSso call.
        /// </summary>
        private sealed class ImportCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public ImportCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Export and its ScheduleActivationCheck call.
        /// </summary>
        private sealed class ExportCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public ExportCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Sync and its ScheduleEmailLogin call.
        /// </summary>
        private sealed class SyncCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public SyncCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Merge and its ScheduleTokenLogin call.
        /// </summary>
        private sealed class MergeCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public MergeCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for the hiding Log method; its log lines name Log although they record an
        /// auth-code sign-in, not a debug write.
        /// </summary>
        private sealed class LoadCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public LoadCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    // Uses owner.WriteLog rather than owner.Log, which from here would start
                    // another auth-code sign-in and wait on it.
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Save and its ScheduleLogout call.
        /// </summary>
        private sealed class SaveCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public SaveCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Replace and its ScheduleSamlLogin call.
        /// </summary>
        private sealed class ReplaceCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public ReplaceCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Delete and its ScheduleAuthorize call.
        /// </summary>
        private sealed class DeleteCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public DeleteCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Fetch and its ScheduleSamlServerLookup call.
        /// </summary>
        private sealed class FetchCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public FetchCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Verify and its ScheduleDeviceCheck call.
        /// </summary>
        private sealed class VerifyCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public VerifyCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Apply; whether captchaKey was null makes no difference to this holder.
        /// </summary>
        private sealed class ApplyCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public ApplyCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Commit and its ScheduleUserValidation call.
        /// </summary>
        private sealed class CommitCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public CommitCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Open and its ScheduleOtpDelivery call.
        /// </summary>
        private sealed class OpenCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public OpenCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Publish and its RestoreAccountSession call.
        /// </summary>
        private sealed class PublishCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public PublishCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Close and its ScheduleCallLookup call.
        /// </summary>
        private sealed class CloseCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public CloseCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    completion.TrySetResult(result);
                }
            }
        }

        /// <summary>
        /// Holder for Check and its TryResumeSession call; like the others, it keeps state for
        /// exactly one call.
        /// </summary>
        private sealed class CheckCallback
        {
            // Fields
            public bool completed;
            public GatewayProxy owner;
            public string methodName;
            public TaskCompletionSource<string> completion;

            // Methods
            public CheckCallback()
            {
            }

            internal void OnResult(string result)
            {
                if (!completed)
                {
                    owner.WriteLog(StringTable.GetString141() + methodName + StringTable.GetString142());
                    completed = true;
                    // Once this completes, the wait in Check returns the same string that was
                    // passed in here.
                    completion.TrySetResult(result);
                }
            }
        }
    }
}
