/*
 * Turns a callback-based license check into an awaitable call: getSecurityData starts a
 * LicenseChecker, and its policy, MyStrictPolicy, completes the TaskCompletionSource they share
 * with the server data as JSON or with null, which the method then returns. doClearCache hands off
 * to the Glide cache helper.
 */
using System.Threading.Tasks;
using AccessControl;
using Android.Content;
using Android.Provider;
using com.cyrodor.Access.Droid.Utils;
using Google.Android.Vending.Licensing;
using Cyteno.Core.Android;

namespace com.cyrodor.Access.Droid.Services
{
    public class WalletAppServiceDroid : AppServiceDroid
    {
        public WalletAppServiceDroid()
        {
        }

        protected override bool doClearCache()
        {
            return Utils.Utils.ClearGlideCache();
        }
        
        public override async Task<string> getSecurityData(string challenge)
        {
            // A new completion source per call means concurrent calls each wait on their own
            // result rather than on a shared one.
            TaskCompletionSource<string> completionSource = new TaskCompletionSource<string>();

            Context context = CytenoActivity.GetContext();
            MyStrictPolicy myStrictPolicy = new MyStrictPolicy(completionSource);
            string publicKeyBase64 = "Base64 Public Key";
            LicenseChecker checker = new LicenseChecker(context, myStrictPolicy, publicKeyBase64);

            try
            {
                // The result arrives through the policy callback, which completes
                // completionSource; the await below waits for it.
                checker.CheckAccess(null);

                return await completionSource.Task;
            }
            finally
            {
                // The finally block runs only after the awaited task finishes or CheckAccess
                // throws, so the checker is released once a result exists, not while the check is
                // still pending.
                checker.OnDestroy();
            }
        }
        
        public class MyStrictPolicy : StrictPolicy
        {
            private readonly TaskCompletionSource<string> completionSource;

            public MyStrictPolicy(TaskCompletionSource<string> completionSource)
            {
                this.completionSource = completionSource;
            }

            public override void ProcessServerResponse(PolicyResponse response, ResponseData rawData)
            {
                // The base StrictPolicy handling runs before the task is completed, so it has
                // finished before the awaiting caller can resume.
                base.ProcessServerResponse(response, rawData);

                // Only a Licensed response with data produces JSON; every other outcome completes
                // with null rather than an exception.
                if (response == PolicyResponse.Licensed)
                {
                    if (rawData != null)
                    {
                        // TrySetResult ignores repeated callbacks once the task has been
                        // completed.
                        completionSource?.TrySetResult(JsonExtensions.ToJson(rawData));
                    }
                    else
                    {
                        completionSource?.TrySetResult(null);
                    }
                }
                else
                {
                    completionSource?.TrySetResult(null);
                }
            }
        }
    }
}
