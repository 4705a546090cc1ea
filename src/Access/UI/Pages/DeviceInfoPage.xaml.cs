/*
 * Builds an "about device" page that shows app, library, account and device details both as a list
 * of title/value cells and as one text report. The constructor calls RetrieveHardwareData, which
 * walks a fixed sequence of fields. For each field it appends a "title: value" line to the report
 * and adds a matching cell to DeviceInfomations. The finished report is stored in DeviceInfo. The
 * email command later sends that same text as the message body.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.internalCore;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.wallet.internalCore.Services.Contracts;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class DeviceInfoPage : ContentPage<User>
    {
        /// <summary>
        /// Bindable so the XAML can bind the page title; it defaults to null until the constructor
        /// assigns the translated title.
        /// </summary>
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(DeviceInfoPage), null, BindingMode.OneWay);

        /// <summary>
        /// Holds the full newline-separated report, which the page displays and also uses as the
        /// email body.
        /// </summary>
        public static readonly BindableProperty DeviceInfoProperty = BindableProperty.Create(nameof(DeviceInfo), typeof(string), typeof(DeviceInfoPage), null, BindingMode.OneWay);

        private ObservableCollection<CellViewModel> deviceInfomations;

        public string PageTitle
        {
            get
            {
                return GetValue(PageTitleProperty) as string;
            }
            set
            {
                SetValue(PageTitleProperty, value);
            }
        }

        public string DeviceInfo
        {
            get
            {
                return GetValue(DeviceInfoProperty) as string;
            }
            set
            {
                SetValue(DeviceInfoProperty, value);
            }
        }

        public ObservableCollection<CellViewModel> DeviceInfomations
        {
            get => deviceInfomations;
            // Assigning a new collection raises a property change so bindings switch to it; rows
            // added later go to the collection through Add and need no extra notification.
            set
            {
                deviceInfomations = value;
                OnPropertyChanged(nameof(DeviceInfomations));
            }
        }

        public DeviceInfoPage() : base(null)
        {
            // The collection must exist before RetrieveHardwareData runs, because addRowData adds
            // to it through the property getter.
            deviceInfomations = new ObservableCollection<CellViewModel>();
            InitializeComponent();
            DeviceInfo = RetrieveHardwareData();
            PageTitle = TranslationData.ABOUT_DEVICE;
        }

        /// <summary>
        /// The getter creates a new Command on every read. The sender must be a ButtonState, or the
        /// cast throws InvalidCastException.
        /// </summary>
        public ICommand SendEmail_Clicked => new Command((sender) =>
        {
            ButtonState btn = (ButtonState)sender;
            // Opens a mail URI that carries the translated subject and the current DeviceInfo text
            // as the body.
            Device.OpenUri(new Uri("mailto:support@vendor.example?subject=" + TranslationData.SUPPORT_EMAIL_SUBJECT + "&body=" + DeviceInfo));
            btn.EndClicked();
        });

        protected override async Task doAppearing()
        {
            await base.doAppearing();
        }

        /// <summary>
        /// Every value produces one report line and one cell in the same order, so the list and the
        /// text stay aligned. The report's first line has no leading newline. An admin package
        /// skips the two library-version rows, which gives 11 rows instead of 13.
        /// </summary>
        private string RetrieveHardwareData()
        {
            string udid = GetUDID();
            string str = string.Empty;
            int num = 0;
            Cyteno.Core.Services.DeviceInfo deviceInfo = Cyteno.Core.Services.Device.Info;

            string title = TranslationData.APP_PACKAGE_NAME;
            str += title + ": " + deviceInfo.AppPackageType.GetAppPackageName();
            addRowData(num++, title, deviceInfo.AppPackageType.GetAppPackageName());

            title = TranslationData.APP_BUILD_VERSION;
            str += "\n" + title + ": " + deviceInfo.AppVersion;
            addRowData(num++, title, deviceInfo.AppVersion);

            if (!Cyteno.Core.Services.Device.Info.AppPackageType.IsAdminApp())
            {
                title = TranslationData.AUTHV2_VERSION_TITLE;
                // These two version lookups go through static get<T>() service accessors and run
                // only for packages that are not the admin app.
                string authV2Version = AuthV2.@get<IAuthV2Config>().getVersion();
                str += "\n" + title + ": " + authV2Version;
                addRowData(num++, title, authV2Version);

                title = TranslationData.INTERNAL_CORE_VERSION_TITLE;
                string internalCoreVersion = InternalCore.@get<IInternalCoreConfig>().getVersion();
                str += "\n" + title + ": " + internalCoreVersion;
                addRowData(num++, title, internalCoreVersion);
            }

            string buildNumber = deviceInfo.AppBuildNumber;
            if (Device.RuntimePlatform == Device.Android)
            {
                // Takes the first AndroidABI entry, in enumeration order, whose key is an ordinal
                // prefix of the build number; if none matches, the default pair has a null key.
                var abiPostfix = AppPackageExtension.AndroidABI.FirstOrDefault(item => buildNumber.StartsWith(item.Key, StringComparison.Ordinal));
                if (!string.IsNullOrEmpty(abiPostfix.Key))
                {
                    // Moves the matched prefix to a suffix. With a key "K" and value "V", the
                    // build number "K105" becomes "105-V".
                    buildNumber = buildNumber.Remove(0, abiPostfix.Key.Length);
                    buildNumber = buildNumber + "-" + abiPostfix.Value;
                }
            }

            title = TranslationData.APP_BUILD_NUMBER;
            str += "\n" + title + ": " + buildNumber;
            addRowData(num++, title, buildNumber);

            title = TranslationData.APP_DATA_UDID;
            str += "\n" + title + ": " + udid;
            addRowData(num++, title, udid);

            var users = global::Platform.ManagerRegistry.Users.GetAll();

            // Formats each stored user as CompanyName(UserName), one per line, for example
            // "A(a)\nB(b)". With no users the value is an empty string.
            string accounts = String.Join("\n", users.Select(s => s.CompanyName + "(" + s.UserName + ")").ToArray());
            title = TranslationData.APP_DATA_ACCOUNTS;
            str += "\n" + title + ": " + accounts;
            addRowData(num++, title, accounts);

            var activeUser = ActiveUser;

            title = TranslationData.APP_DATA_ACTIVE_USER;
            str += "\n" + title + ": " + activeUser.CompanyName + "(" + activeUser.UserName + ")";
            addRowData(num++, title, activeUser.CompanyName + "(" + activeUser.UserName + ")");

            title = TranslationData.DEVICE_HARDWARE;
            str += "\n" + title + ": " + deviceInfo.Hardware;
            addRowData(num++, title, deviceInfo.Hardware);

            title = TranslationData.DEVICE_NAME;
            str += "\n" + title + ": " + deviceInfo.DeviceName;
            addRowData(num++, title, deviceInfo.DeviceName);

            title = TranslationData.DEVICE_LOCALE;
            str += "\n" + title + ": " + deviceInfo.Locale;
            addRowData(num++, title, deviceInfo.Locale);

            title = TranslationData.DEVICE_MODEL;
            str += "\n" + title + ": " + deviceInfo.Model;
            addRowData(num++, title, deviceInfo.Model);

            title = TranslationData.DEVICE_OS;
            str += "\n" + title + ": " + deviceInfo.OS;
            addRowData(num++, title, deviceInfo.OS);

            return str;
        }

        /// <summary>
        /// Adds one cell that holds the title, the value and a height that defaults to 50.
        /// </summary>
        private void addRowData(int row, string title, string value, double cellHeight = 50)
        {
            DeviceInfomations.Add(new CellViewModel
            {
                Title = title,
                Text = value,
                CellHeight = cellHeight
            });
        }

        /// <summary>
        /// Marks this page as a non-root detail page, clears the bar menu icon and shows a back
        /// button on the navigation page.
        /// </summary>
        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            customNavigationPage.IsDetailsRootPage = false;
            Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, null);
            NavigationPage.SetHasBackButton(customNavigationPage, true);
        }

        /// <summary>
        /// Public entry point that awaits the base class's protected exception handler and returns
        /// its result.
        /// </summary>
        public async Task<bool> DoExceptionHandled(Exception error)
        {
            return await doExceptionHandled(error);
        }
    }
}
