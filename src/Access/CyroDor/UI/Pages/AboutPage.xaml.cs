/*
 * Backs the About page: it wires navigation-bar setup, account refresh, legal and support links,
 * and a hidden developer-mode unlock to the page's controls. The binding context must be an
 * AboutPageViewModel before refresh runs, because both refresh paths call the cached view model
 * from background tasks and marshal list updates back to the main thread. The account is also
 * refreshed whenever the app reports an account logout, through a handler registered in the
 * constructor and removed in the finalizer.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using static com.cyrodor.Access.UI.Events;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.CyroDor.UI.Pages.Base;
using com.cyrodor.Access.CyroDor.ViewModels;
using Xamarin.Essentials;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.Models;
using AccessUtilities;
using Constants = com.cyrodor.Access.Extentions.Constants;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public partial class AboutPage : BaseContentPage
    {
        /// <summary>
        /// Backs OnVersion_Clicked so the version button's command can be bound from XAML, with no
        /// command by default.
        /// </summary>
        public static readonly BindableProperty OnVersion_ClickedProperty = BindableProperty.Create(nameof(OnVersion_Clicked), typeof(ICommand), typeof(AboutPage), null, BindingMode.OneWay);

        /// <summary>
        /// Remaining taps before developer mode turns on, kept per page instance and never reset.
        /// </summary>
        private int buildNumberTapCount = 10;

        private ICommand _overviewClicked;
        private bool isAdmin;
        public bool IsAdmin
        {
            get => isAdmin;
            set
            {
                isAdmin = value;
                // Raises the change notification so bindings on IsAdmin update; the constructor
                // sets it before InitializeComponent, so the first binding pass already sees the
                // value.
                OnPropertyChanged(nameof(IsAdmin));
            }
        }

        public AboutPage(bool isAdmin = false)
        {
            IsAdmin = isAdmin;
            InitializeComponent();
            // The command built below forwards to this wrapped handler and always passes
            // versionBtn as the sender and empty event args.
            var onVersionClickEvent = Bound(onVersionClicked, null, null, true);
            App.Instance.AddLogoutAccountHandler(LogoutAccountHandle);
            OnVersion_Clicked = new Command(obj =>
            {
                onVersionClickEvent.Invoke(versionBtn, EventArgs.Empty);
            });
        }

        ~AboutPage()
        {
            App.Instance.RemoveLogoutAccountHandler(LogoutAccountHandle);
        }

        private void LogoutAccountHandle() => refreshAccount();

        protected override void DoInitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // On the root page a menu icon replaces the back button; pushed instances show a back
            // button with an empty title instead.
            if (customNavigationPage.RootPage.GetType() == GetType())
            {
                var icon = "action_menu.png";
                // Admin package types get "menu.png" in place of the default "action_menu.png".
                if(Cyteno.Core.Services.Device.Info.AppPackageType.IsAdminOrPelririoAdminApp())
                {
                    icon = "menu.png";
                }
                Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, new FileImageSource {File = icon});
                NavigationPage.SetHasBackButton(customNavigationPage, false);
            }
            else
            {
                NavigationPage.SetHasBackButton(customNavigationPage, true);
                NavigationPage.SetBackButtonTitle(customNavigationPage, string.Empty);
            }
        }
         
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other context type is ignored, leaving the previous view model and its commands
            // in place.
            if (!(BindingContext is AboutPageViewModel disposable)) return;

            this.viewModel = disposable;
            // Command parameters are cast with "as", so a parameter that is not a User arrives as
            // null.
            viewModel.ShowLicensePage = new Command((model) => ShowLicensePage(model as User));
            viewModel.ShowPrivacyPage = new Command((model) => ShowPrivacyPolicyPage(model as User));
        }

        void Refresh_Clicked(System.Object sender, System.EventArgs e)
        {
            refreshAccount();
        }

        private void refreshAccount()
        {
            var cts = new CancellationTokenSource();
            // Runs in the background and is not awaited, so the caller returns at once; the token
            // passed here is the same one the loading indicator's cancel action cancels.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    await viewModel.RefreshAccount(cts.Token).RunWithLoadingText(com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SYNCING, () => cts.Cancel());
                    // The pull-to-refresh spinner is stopped on the main thread because this code
                    // runs on a worker thread.
                    Device.BeginInvokeOnMainThread(() => userList.EndRefresh());
                }
                catch (Exception ex)
                {
                    await global::App.Access.ListenerRegistry.GetListener().ExceptionHandled(ex);
                }
            }, cts.Token);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Fires a conditional refresh without blocking the appearing transition; failures go
            // to the registered exception listener.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    await viewModel.RefreshIfNeed();
                    Device.BeginInvokeOnMainThread(() => userList.EndRefresh());
                }
                catch (Exception ex)
                {
                    await global::App.Access.ListenerRegistry.GetListener().ExceptionHandled(ex);
                }
            });
        }

        public async Task ShowPrivacyPolicyPage(User selectUser)
        {
            // Guards against a second tap opening another modal while the first push is still
            // being awaited; the flag is cleared in finally, even if the push fails.
            if (isShowingPrivacy)
            {
                return;
            }
            isShowingPrivacy = true;
            try
            {
                await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
                {
                    // Builds the policy URL with the user id and device centre id as query values,
                    // e.g. user 5 on centre 7 gives "?user=5&device=7" appended to the base URL.
                    var page = new PrivacyWebPage(string.Format("{0}?user={1}&device={2}", Constants.UrlPrivacyPolicyWebPage, selectUser.Id, selectUser.DeviceCenterId), TranslatorUtils.Resources.TranslationData.PRIVACY_POLICY_TITLE);
                    await Navigation.PushModalAsync(page, animated: true);
                });
            }
            finally
            {
                isShowingPrivacy = false;
            }
        }

        private bool isShowingLicense;
        private bool isShowingPrivacy;

        public void ShowLicensePage(User selectUser)
        {
            if (isShowingLicense)
            {
                return;
            }
            isShowingLicense = true;
            try
            {
                // Nothing opens when the user has no license link.
                if (!selectUser.EndUserLicenseLink.IsNullOrEmpty())
                {
                    Device.OpenUri(new Uri(selectUser.EndUserLicenseLink));
                }
            }
            finally
            {
                isShowingLicense = false;
            }
        }

        public ICommand ContactSupport_Clicked => new Command<BaseViewModel>(_ =>
        {
            // Appends the running app version to the help-centre query so the opened page receives
            // it.
            Device.OpenUri(new Uri("https://www.vendor.example/help-centre?version=" + Cyteno.Core.Services.Device.Info.AppVersion));
        });


        /// <summary>
        /// Each read of these properties creates a new delegate or command; they hold no state.
        /// </summary>
        public Func<object, Task> ShowThirdPartyLicense_Task => async _ =>
        {
            Device.OpenUri(new Uri("https://www.vendor.example/license-opensource"));
        };

        public Func<object, Task> ShowDeviceInfor_Task => async _ =>
        {
            var deviceInfoPage = new DeviceInfoPage();
            deviceInfoPage.CustomTitleColor = Color.Black;
            await Navigation.PushAsync(deviceInfoPage);
        };

        public ICommand OnVersion_Clicked
        {
            get { return (ICommand)GetValue(OnVersion_ClickedProperty); }
            set { SetValue(OnVersion_ClickedProperty, value); }
        }

        public Func<object, Task> Overview_Task => async _ =>
        {
            await Navigation.PushModalAsync(new UserGuidePage() { ShowAfterFlashScreen = false }, true);
        };

        public ICommand ShowLicense_Clicked => new Command<BaseViewModel>(_ => Device.OpenUri(new Uri("https://www.vendor.example/license")));

        private async Task onVersionClicked(object sender, EventArgs e)
        {
            var isAdminApp = Cyteno.Core.Services.Device.Info.AppPackageType.IsAdminOrPelririoAdminApp();
            // Admin package types never count taps.
            if (isAdminApp)
            {
                return;
            }
            // The counter only runs when the developer check passes; otherwise taps do nothing.
            if (UtilsHelper.IsDeveloper(false))
            {
                var isDeveloper = Models.Configuration.Get().DeveloperMode;
                if (!isDeveloper)
                {
                    // Starting at 10, taps one through ten count down and show 9 down to 0, and
                    // the eleventh tap turns developer mode on.
                    if (buildNumberTapCount > 0)
                    {
                        buildNumberTapCount--;
                        com.cyrodor.Access.UI.Loading.Toast(string.Format(TranslationData.ABOUT_DEVELOPER_COUNT_DOWN, buildNumberTapCount.ToString()));
                    }
                    else
                    {
                        Models.Configuration.Get().DeveloperMode = true;
                        com.cyrodor.Access.UI.Loading.Toast(TranslationData.ABOUT_DEVELOPER_COUNT_DOWN_FINISH);
                    }
                }
                else
                {
                    com.cyrodor.Access.UI.Loading.Toast(TranslationData.ABOUT_ALREADY_DEVELOPER);
                }
                // Holds the returned task open for 800 ms after the toast before it completes.
                await Task.Delay(800);
            }
            
        }
    }
}
