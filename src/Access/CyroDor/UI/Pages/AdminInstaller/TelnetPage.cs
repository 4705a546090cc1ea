/*
 * Lets a user view and change a reader's telnet server settings and send them to the reader. On
 * first load, doOneTime copies the enabled flag and expiry time from the reader's stored config.
 * Enabling telnet when no config is stored fills in an empty password and a two-day expiry.
 * UpdateCommand builds a CLI command from the three bound values and sends it with a reboot, or
 * shows a warning if the command comes back empty.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Extensions;
using Cyrodor.ZalleRix.CardSimLib;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Access.Sdk;


namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class TelnetPage : BaseServicePage
    {
        /// <summary>
        /// Unlike IsTelnetEnabled and TelnetPassword, which keep backing fields and raise change
        /// notices themselves, ExpireDate is stored as a bindable property.
        /// </summary>
        public static readonly BindableProperty ExpireDateProperty = BindableProperty.Create(
            nameof(ExpireDate),
            typeof(DateTime),
            typeof(TelnetPage),
            default(DateTime),
            BindingMode.OneWay);

        public TelnetPage(Reader reader) : base(reader)
        {
            // Set before InitializeComponent so that a property setter that reaches
            // checkAndInitValue during XAML loading already has a reader.
            iReader = reader;
            InitializeComponent();
        }
        protected override Task doOneTime()
        {
            var oneConfig = iReader.OneConfigData?.telnetServerConfig;
            if (oneConfig != null)
            {
                // This setter runs checkAndInitValue, but the config is non-null here, so no
                // defaults are written.
                IsTelnetEnabled = oneConfig.enableTelnetServer;
                // The stored expiry is cast to long, converted with FromJavaTicks, and shown in
                // local time.
                ExpireDate = ((long)oneConfig.expiredTime).FromJavaTicks().ToLocalTime();
            }
            else
                IsTelnetEnabled = false;

            return base.doOneTime();
        }

        public void CancelClicked(object sender, EventArgs e)
        {
            SetResult(null);
        }

        private void checkAndInitValue()
        {
            // Defaults are filled in only when there is no stored config. For example, enabling on
            // the 10th sets the expiry to the 12th at the same time of day.
            if (iReader.OneConfigData?.telnetServerConfig == null)
            {
                TelnetPassword = string.Empty;
                ExpireDate = DateTime.Now.AddDays(2);
            }
        }

        public bool IsTelnetEnabled
        {
            get { return isTelnetEnabled; }
            set
            {
                isTelnetEnabled = value;
                if (value)
                {
                    checkAndInitValue();
                }              
                OnPropertyChanged(nameof(IsTelnetEnabled));
            }
        }

        public string TelnetPassword
        {
            get { return telnetPassword; }
            set
            {
                telnetPassword = value;
                OnPropertyChanged(nameof(TelnetPassword));
            }
        }

        public DateTime ExpireDate
        {
            get { return (DateTime)GetValue(ExpireDateProperty); }
            set { SetValue(ExpireDateProperty, value); }
        }

        public ICommand UpdateCommand => new Command(async (sender) =>
        {
            try
            {
                iReader.CLICommand = IAccessBusInterface.Instance.buildCLITeletConfiguration(iReader, IsTelnetEnabled, TelnetPassword, ExpireDate);
                // A null or empty command means nothing is sent.
                if (!String.IsNullOrEmpty(iReader.CLICommand))
                {
                    await processTask<string>((sessionId) =>
                    {
                        return ServiceLocator.get<IReaderService>().sendCLICommandAndReboot(iReader, onConfigStateHandle, sessionId);
                    });
                }
                else
                    await Toast.Warning(TranslationData.WARNING, TranslationData.NO_DATA_TO_UPDATE);
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, and the finally block still releases
                // the button.
                Log.Exception(TAG,"UpdateCommand exception",exception);
            }
            finally
            {
                (sender as ButtonState)?.EndClicked();
            }
            
        });
    }
}
