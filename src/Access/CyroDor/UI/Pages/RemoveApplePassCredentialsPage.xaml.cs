/*
 * Shows the Apple Pass devices of one building access's user, lets the user revoke them, and
 * returns a yes/no result when the page goes away. The constructor looks up the user and company,
 * builds the commands and sets the phone and watch limits. Setting an
 * ApplePassCredentialsViewModel as BindingContext supplies the view model and starts the first
 * load. Each load or revoke recomputes IsFinishedRemove, and doDisappearing hands that flag back
 * as the page result.
 */
using System;
using System.Windows.Input;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.BL;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Models;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using ErrorHandler = AccessUtilities.TaskRunner;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveApplePassCredentialsPage : com.cyrodor.Access.UI.Pages.ContentPageAsync<bool>
    {

        /// <summary>
        /// Only builds the XAML; no user, company, commands or limits are set up here.
        /// </summary>
        public RemoveApplePassCredentialsPage() : base(false)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the company's iPhone limit, or UNLIMITED; refreshStatus compares it with the
        /// iPhone count.
        /// </summary>
        public int MaxPhoneAllow
        {
            get => maxPhoneAllow;
            set
            {
                maxPhoneAllow = value;
                OnPropertyChanged("MaxPhoneAllow");
            }
        }
        public int MaxWatchAllow
        {
            get => maxWatchAllow;
            set
            {
                maxWatchAllow = value;
                OnPropertyChanged("MaxWatchAllow");
            }
        }

        public string BuildingAccessName => buildingAccess.CardSystem?.BuildingSystem == null ? string.Empty : buildingAccess.CardSystem.BuildingSystem.Domain;

        public bool IsFinishedRemove
        {
            get => isFinishedRemove;
            set
            {
                isFinishedRemove = value;
                OnPropertyChanged("IsFinishedRemove");
            }
        }

        /// <summary>
        /// The three parts come from the same translated text, cut at its placeholders by
        /// getCustomStringSplit.
        /// </summary>
        public string RemoveApplePassDescriptionFirst => getCustomStringSplit(TranslationData.REMOVE_APPLE_PASS_DESCRIPTION, 0);

        public string RemoveApplePassDescriptionMiddle => getCustomStringSplit(TranslationData.REMOVE_APPLE_PASS_DESCRIPTION, 1);

        public string RemoveApplePassDescriptionLast => getCustomStringSplit(TranslationData.REMOVE_APPLE_PASS_DESCRIPTION, 2);

        public ICommand DoLoadMoreCommand
        {
            get => doLoadMoreCommand;
            set
            {
                doLoadMoreCommand = value;
                OnPropertyChanged("DoLoadMoreCommand");
            }
        }
        public RemoveApplePassCredentialsPage(BuildingAccess buildingAccess) : base(false)
        {
            if (buildingAccess != null)
            {
                this.buildingAccess = buildingAccess;
                // The user and company are looked up only when a building access is given; the
                // view model calls take this user.
                user = global::Platform.ManagerRegistry.Users.Get(buildingAccess.UserID);
                company = global::Platform.ManagerRegistry.Companies.Get(user.CompanyID);
            }

            RevokeApplePassCommand = new Command<ApplePassCredentialCellViewModel>(async (ApplePassCredentialCellViewModel obj) =>
             {
                 // The revoke runs behind the removing text, and its bool result goes to
                 // refreshStatus.
                 bool revokeDevice = await Loading.RunWithLoadingText(viewModels.revokeDevice(user, obj),
                         TranslationData.APPLE_PASS_REMOVING, true);
                 refreshStatus(revokeDevice);
             });

            SubmitCommand = new Command(async () =>
            {
                await Navigation.PopAsync();
            });

            // A missing company or a limit of zero or less gives UNLIMITED; for example, 0 gives
            // UNLIMITED and 2 stays 2.
            if (company?.AllowNumberOfAppleAccessPhones > 0)
                MaxPhoneAllow = company.AllowNumberOfAppleAccessPhones;
            else
                MaxPhoneAllow = UNLIMITED;

            if (company?.AllowNumberOfAppleAccessWatches > 0)
                MaxWatchAllow = company.AllowNumberOfAppleAccessWatches;
            else
                MaxWatchAllow = UNLIMITED;
            // BuildingAccessName is computed from buildingAccess, so bindings are told to read it
            // again once it is set.
            OnPropertyChanged("BuildingAccessName");

            // Each load-more call runs the view model's doLoadMoreItem for this user through
            // Events.Bound, with the sender and empty event args.
            DoLoadMoreCommand = new Command((sender) =>
            {
                Events.Bound(async (a, e) =>
                {
                    await viewModels.doLoadMoreItem(user, true);
                }).Invoke(sender, EventArgs.Empty);
            });

            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // Other binding contexts leave viewModels as it was and start no load.
            if (BindingContext is ApplePassCredentialsViewModel)
            {
                viewModels = BindingContext as ApplePassCredentialsViewModel;
                refreshApplePasses();
            }
            base.OnBindingContextChanged();
        }

        void Refresh_Clicked(object sender, System.EventArgs e)
        {
            refreshApplePasses();
        }

        private void refreshStatus(bool revokeDevice)
        {
            // A revoke that returns true ends the check at once, without counting devices.
            if (revokeDevice)
            {
                IsFinishedRemove = true;
                return;
            }
            var countPhone = 0;
            var countWatch = 0;
            foreach (var item in viewModels.ApplePassCredentials)
            {
                // Only the exact strings "iPhone" and "Apple Watch" are counted; other device
                // types are ignored.
                if (item.DeviceType != null)
                {
                    if (item.DeviceType == "iPhone")
                    {
                        countPhone++;
                    }
                    if (item.DeviceType == "Apple Watch")
                    {
                        countWatch++;
                    }
                }
            }
            // True only while both counts stay below their limits; with MaxPhoneAllow 2 and two
            // iPhones, 2 < 2 fails and the flag is false.
            IsFinishedRemove = (viewModels.ApplePassCredentials != null) && (countPhone < MaxPhoneAllow) && (countWatch < MaxWatchAllow);
        }

        protected virtual async void refreshApplePasses()
        {
            try
            {
                await ErrorHandler.RunAndHandleError(async () =>
                {
                    // The loading overlay's cancel callback cancels this token, which stops
                    // refreshDevicesList.
                    var cts = new CancellationTokenSource();
                    await Loading.RunWithLoadingText(viewModels.refreshDevicesList(user, cts.Token), TranslationData.LOADING, () =>
                    {
                        cts.Cancel();
                    }, cts.Token);
                    refreshStatus(false);
                }, async (ex) =>
                {
                    // Errors are logged, passed to doExceptionHandled, and the handler returns
                    // true.
                    Log.Exception("RemoveApplePassCredentialsPage", "refreshApplePasses() exception", ex);
                    await doExceptionHandled(ex);
                    return true;
                });
            }
            finally
            {
                // Runs in finally so the list's refresh indicator stops even when loading fails.
                lstApplePassCredentials.EndRefresh();
            }
        }

        // Months = April{0} is best value {1}  
        string getCustomStringSplit(string fullText, int pos)
        {
            // With "A{0} B{1} C", splitting on '{' gives "A", "0} B" and "1} C"; pos 1 drops the
            // first two characters, "0}", and leaves " B".
            string[] str = fullText.Split('{');
            // A pos past the last part gives an empty string.
            if (str.Length <= pos)
                return string.Empty;
            if (pos <= 0)
                return str[pos];
            return str[pos].Remove(0, 2);
        }

        protected override async Task doDisappearing()
        {
            // The result is set before the base disappearing logic runs.
            SetResult(IsFinishedRemove);
            await base.doDisappearing();
        }
    }
}
