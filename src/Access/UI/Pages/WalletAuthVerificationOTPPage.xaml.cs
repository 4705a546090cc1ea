/*
 * Runs a phone-number login that uses a one-time code in place of a password. The userName passed
 * in is kept as PhoneNumber. The code entry's completion callback, LoginCommand and the login
 * button all call ProcessLogin, which calls doLoginCompany. That method stops if the code is
 * empty. Otherwise it passes an OTPCredential built from the phone number and code to the
 * inherited LoginToCompany, and it always hides the loading indicator at the end.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cyteno.Core.Extensions;

using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;
using static com.cyrodor.Access.UI.Utils.Toast;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletAuthVerificationOTPPage : AuthVerificationPage
    {
        public static readonly BindableProperty PhoneNumberProperty = BindableProperty.Create(nameof(PhoneNumber), typeof(string), typeof(WalletAuthVerificationOTPPage), null);
        public string PhoneNumber
        {
            get => (string)GetValue(PhoneNumberProperty);
            set => SetValue(PhoneNumberProperty, value);
        }

        public static readonly BindableProperty IsValidatedProperty = BindableProperty.Create(nameof(IsValidated), typeof(bool), typeof(WalletAuthVerificationOTPPage), null);
        public bool IsValidated
        {
            get => (bool)GetValue(IsValidatedProperty);
            set => SetValue(IsValidatedProperty, value);
        }

        #region Constructors
        public WalletAuthVerificationOTPPage(string userName, long companyID, AppAction action) : base(userName, companyID, action)
        {
            InitializeComponent();

            RootLayout.NavigationLogo = "Cyrodor_Logo_White.png";
            RootLayout.HeaderLeftImage = "back.png";
            RootLayout.HeaderRightImage = "action_close_white.png";

            PhoneNumber = userName;
            // Logs in automatically only when the entry reports it is done at index 6. Any other
            // report, such as an edit after completion, sets IsValidated back to false and starts
            // no login.
            OTPPasswordEntry.Completed = async (bool isDone, int index) =>
            {
                if (isDone && index == 6)
                {
                    IsValidated = true;
                    await ProcessLogin();
                }
                else
                {
                    IsValidated = false;
                }
            };

            LoginCommand = new Command(async (object model) =>
            {
                await ProcessLogin();
            });
        }
        #endregion

        #region Events of Controls
        /// <summary>
        /// Overrides Initialize with an empty body, so any setup the base version performs does not
        /// run for this page.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Models.Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
        }

        protected override bool OnBackButtonPressed()
        {
            // Sets a null result before the default back handling, so leaving by the back button
            // yields no login result.
            SetResult(null);
            return base.OnBackButtonPressed();
        }

        #endregion
        protected override string getInputEmailPhone()
        {
            return PhoneNumber;
        }

        protected override bool isInputtingPhone()
        {
            // Input on this page is always treated as a phone number, whatever PhoneNumber holds.
            return true;
        }

        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        protected override string getInputPassword()
        {
            return OTPPasswordEntry.GetCode();
        }


        /// <summary>
        /// Errors from validation or LoginToCompany are caught and shown here with e.Message.
        /// ProcessLogin's own catch therefore only sees exceptions raised while showing that error
        /// or inside HideLoading.
        /// </summary>
        private async Task doLoginCompany()
        {
            try
            {
                if (!ValidData()) return;
                await LoginToCompany(new OTPCredential(PhoneNumber, getInputPassword()));
            }
            catch (Exception e)
            {
                Error(Constants.INFORMATION_CHANGE_FAILURE, "", e.Message);

            }
            finally
            {
                HideLoading();
            }
        }


        /// <summary>
        /// Rejects an empty code before any network call, so doLoginCompany returns without calling
        /// LoginToCompany.
        /// </summary>
        private bool ValidData()
        {
            if (getInputPassword().IsNullOrEmpty())
            {
                Error(109, ERROR, ERROR_PASSWORD_EMPTY, true, true, 2d, "");
                return false;
            }
            return true;
        }


        private async Task ProcessLogin()
        {
            try
            {
                await doLoginCompany();
            }
            catch (Exception e)
            {
                await doExceptionHandled(e);
            }
        }


        /// <summary>
        /// Starts the same flow as code completion and LoginCommand. The returned task is not
        /// awaited, so the handler returns before the login finishes.
        /// </summary>
        void OnLoginClick(object sender, EventArgs e)
        {
            ProcessLogin();
        }
    }
}
