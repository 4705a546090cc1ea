/*
 * Backs an about screen: the constructor fills the app and SDK version strings, links the shared
 * license and privacy commands to this view model's own commands, and starts a background refresh.
 * Refresh loads the stored users. By default it takes the policies from the consents those users
 * own, deduplicated. RefreshAccount instead fetches the policy list from the network client,
 * checks consents for all user IDs and keeps only active policies.
 */
using Cyteno.Core.Utils;
using Cyteno.Core.Services;
using Cyteno.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

using com.cyrodor.Access.Models;
using SQLite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.ViewModels;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Device = Cyteno.Core.Services.Device;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Newtonsoft.Json;
using AccessUtilities;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    public partial class AboutPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Each setter stores the value, then raises NotifyPropertyChanged so bound views reread
        /// it, even when the value is unchanged.
        /// </summary>
        private string _version;
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                NotifyPropertyChanged(nameof(Version));
            }
        }
        private string _sdkVersion;
        public string SdkVersion
        {
            get { return _sdkVersion; }
            set
            {
                _sdkVersion = value;
                NotifyPropertyChanged(nameof(SdkVersion));
            }
        }

        private IEnumerable userData;
        public IEnumerable UserData
        {
            get { return userData; }
            set
            {
                userData = value;
                NotifyPropertyChanged(nameof(UserData));
            }
        }

        #region Commands

        public ICommand ShowLicensePage { get; set; }
        public ICommand ShowPrivacyPage { get; set; }
        #endregion

        #region constructor

        public AboutPageViewModel() : base()
        {
            Version = getVersionString();
            SdkVersion = getSdkVersionString();
            CancellationTokenSource cts = new CancellationTokenSource();
            // StartNew with an async lambda produces a nested task that is not awaited here, so
            // the constructor returns before any users load.
            Task.Factory.StartNew(async () =>
            {
                await Refresh(cts.Token).RunWithLoadingText(TranslationData.SYNCING, () =>
                {
                    cts.Cancel();
                });
            });
            // The shared handlers only forward to this instance's commands, and do nothing while
            // ShowLicensePage or ShowPrivacyPage is null.
            AboutPageUserData.ShowLicensePage = new Command((model) =>
            {
                ShowLicensePage?.Execute(model);
            });
            AboutPageUserData.ShowPrivacyPage = new Command((model) =>
            {
                ShowPrivacyPage?.Execute(model);
            });
        }
        protected string getVersionString()
        {
            string appBuildNumber = Device.Info.GetAppBuildNumber();
            string hashString = "3b5056d3b";
            // Keeps at most seven characters, so the nine-character string is cut to its first
            // seven; with AppVersion 1.2 and build 45 the result is 1.2.45 followed by those seven
            // characters in parentheses.
            string hashStr = hashString.Length > 7 ? hashString.Substring(0, 7) : hashString;
            return $"{Device.Info.AppVersion}.{appBuildNumber}({hashStr})";
        }

        protected string getSdkVersionString()
        {
            return wallet.getSdkInfo().ToString();
        }
        #endregion

        #region background fetching

        async Task Refresh(CancellationToken cancellationToken, bool local = true)
        {
            IList<User> users;
            IEnumerable<PrivacyPolicy> policies;


            users = await AppContext.AccountService.FindUserAsync();
            IList<long> userIds = users.Cast<User>().Select(u => u.ID).ToList();

            if (local)
            {
                // The local path skips the network and never reads the cancellation token;
                // Distinct drops policies that more than one user owns, using PrivacyPolicy's
                // equality.
                policies = User.getAllOwnedConsentsFromUsers(users).Distinct();
                AboutPageUserData.LoadUsers(users, policies);
                UserData = users;
                return;
            }

            policies = NetworkClient.Client.GetPrivacyPolicyList();
            await AppContext.AgreementService.CheckConsentAsync(userIds, cancellationToken);

            // If the network returns null, the null-conditional calls leave policies null, and
            // LoadUsers receives null.
            policies = policies?.Where(p => p.IsActive)?.ToList();

            AboutPageUserData.LoadUsers(users, policies);

            UpdateUserData(users);
        }


        public async Task RefreshIfNeed()
        {
            IList<User> users;
            IEnumerable<PrivacyPolicy> policies;
            users = await AppContext.AccountService.FindUserAsync();
            policies = User.getAllOwnedConsentsFromUsers(users).Distinct();
        }

        #endregion

        /// <summary>
        /// Passes local as false, so the policies are fetched over the network rather than derived
        /// from stored consents.
        /// </summary>
        public async Task RefreshAccount(CancellationToken cancellationToken)
        {
            await Refresh(cancellationToken, false);
        }
    }

}
