using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using Cyteno.Core.Services;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's members the activation pages (ActivationVerificationBasePage) call: the wallet
    /// server the app was pointed at, its network and account helpers, and closing the sign-in
    /// pages.
    /// </summary>
    public partial class App
    {
        public static App GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// The server URL the activation was checked against; null until one was accepted.
        /// </summary>
        public string WalletServerUrl { get; set; }

        private AppNetwork iNetwork;
        public AppNetwork Network => iNetwork ?? (iNetwork = new AppNetwork(this));

        private AppAccountService iAccountService;
        public AppAccountService AccountService => iAccountService ?? (iAccountService = new AppAccountService());

        /// <summary>
        /// Closes the sign-in pages (the CredentialPages on top of the modal stack).
        /// </summary>
        public async Task CloseCredentialPage()
        {
            while (MainPage.Navigation.ModalStack.Count > 0 && MainPage.Navigation.ModalStack.Last() is CredentialPage)
            {
                await MainPage.Navigation.PopModalAsync();
            }
        }

        public class AppNetwork
        {
            private static readonly string TAG = typeof(AppNetwork).FullName;
            private readonly App iApp;

            public AppNetwork(App app)
            {
                iApp = app;
            }

            /// <summary>
            /// Runs the work in the background; its failure is logged, not thrown.
            /// </summary>
            public void RunnerHelper(Func<Task> action)
            {
                Task.Run(async () =>
                {
                    try
                    {
                        await action();
                    }
                    catch (Exception e)
                    {
                        Log.Error(TAG, e.ToString());
                    }
                });
            }

            /// <summary>
            /// Points the app at the server and loads its settings; once that worked the URL is the
            /// wallet server's.
            /// </summary>
            public async Task<bool> requestServerUrl(string serverUrl, CancellationToken cancellationToken)
            {
                var success = await UtilsHelper.ConfigServerUrl(serverUrl, cancellationToken);
                if (success)
                {
                    iApp.WalletServerUrl = serverUrl;
                }
                return success;
            }
        }

        public class AppAccountService
        {
            private global::Access.Sdk.IAccountService Sdk => global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IAccountService>();

            /// <summary>
            /// The state of the verification call placed to the phone, under the call's sid.
            /// </summary>
            public async Task<IDictionary<string, RequestCallResult>> GetCallStatusInfo(string sid, string phone)
            {
                var status = await Sdk.getPhoneCallStatus(phone);
                if (status == null)
                {
                    return null;
                }
                return new Dictionary<string, RequestCallResult>
                {
                    { sid, new RequestCallResult { sid = sid, status = status.status, timeBlock = status.timeBlock, LastUpdateAt = DateTime.Now } }
                };
            }
        }
    }
}
