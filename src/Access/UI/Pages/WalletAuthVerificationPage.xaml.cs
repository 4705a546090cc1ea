/*
 * Runs a password login for a known company and hands the user, roles and company back through
 * SetResult. The constructor shows EmailPhone and uses Constants.isFormattedPhone to decide
 * whether it is a phone number. That decision picks the note text and, through isInputtingPhone,
 * which branch doLoginCompany takes. Typing a password updates IsPasswordValidated, and its change
 * callback switches the login button between Actived and Disactived. LoginCommand and the password
 * entry's return key both go through one handler into doLoginCompany. That method validates the
 * password, calls APIService and sets either a LoginResult or null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.Helper;


using static com.cyrodor.Access.UI.Utils.Toast;
using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;

using Cyteno.Core.Extensions;
using static com.cyrodor.Access.CyroDor.UI.Controls.ButtonState;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CoreUtils;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletAuthVerificationPage : AuthVerificationPage
    {
        #region Constructors
        public WalletAuthVerificationPage(string userName, long companyID, AppAction action) : base(userName, companyID, action)
        {
            InitializeComponent();

            // Re-checks the password on every text change, so the button state follows the entry.
            PasswordTextChanged = new Command((obj) =>
            {
                PasswordEntryTextChanged();
            });

            EventHandler loginHandler = Events.Bound(async (sender, e) =>
            {
                await doLoginCompany();
            });
            // EndClicked sits in finally, so btnReset leaves its clicked state even if starting
            // the login throws.
            LoginCommand = new Command((obj) =>
            {
                try
                {
                    loginHandler(obj, null);
                }
                finally
                {
                    btnReset.EndClicked();
                }
            });
            
            // Uses the same login handler as LoginCommand but does not call btnReset.EndClicked.
            PasswordReturnCommand = new Command((obj) =>
            {
                loginHandler(obj, null);
            });
                        
            Account_Entry.Text = EmailPhone;
            // For example, an EmailPhone accepted as a formatted number for DefaultCountry selects
            // AUTH_VERIFICATION_OTP_DES. Any other value gets AUTH_VERIFICATION_DES and later
            // takes the email login branch.
            IsInputtedMobileNumber = Constants.isFormattedPhone(EmailPhone, DefaultCountry);

            if (IsInputtedMobileNumber)
            {
                VerificationNote = AUTH_VERIFICATION_OTP_DES;
            }
            else
            {
                VerificationNote = AUTH_VERIFICATION_DES;
            }
        }
        #endregion

        #region Properties
        public static readonly BindableProperty VerificationNoteProperty = BindableProperty.Create(nameof(VerificationNote), typeof(string), typeof(WalletAuthVerificationPage), null);
        //Text property
        public string VerificationNote
        {
            get => (string)GetValue(VerificationNoteProperty);
            set => SetValue(VerificationNoteProperty, value); 
        }

        public static readonly BindableProperty PasswordTextChangedProperty = BindableProperty.Create(nameof(PasswordTextChanged), typeof(ICommand), typeof(WalletAuthVerificationPage), null);
        public ICommand PasswordTextChanged
        {
            get => (ICommand)GetValue(PasswordTextChangedProperty);
            set => SetValue(PasswordTextChangedProperty, value);
        }

        public static readonly BindableProperty PasswordReturnCommandProperty = BindableProperty.Create(nameof(PasswordReturnCommand), typeof(ICommand), typeof(WalletAuthVerificationPage), null);
        public ICommand PasswordReturnCommand
        {
            get => (ICommand)GetValue(PasswordReturnCommandProperty);
            set => SetValue(PasswordReturnCommandProperty, value);
        }

        /// <summary>
        /// Starts as Disactived to match IsPasswordValidated's default of false. Its callback runs
        /// only on changes, so this default applies before any typing.
        /// </summary>
        public static readonly BindableProperty LoginButtonStateTypeProperty = BindableProperty.Create(nameof(LoginButtonStateType), typeof(ButtonStateEnum), typeof(WalletAuthVerificationPage), ButtonStateEnum.Disactived);
        public ButtonStateEnum LoginButtonStateType
        {
            get { return (ButtonStateEnum)GetValue(LoginButtonStateTypeProperty); }
            set { SetValue(LoginButtonStateTypeProperty, value); }
        }

        /// <summary>
        /// Keeps LoginButtonStateType in step with this flag: true sets Actived and false sets
        /// Disactived.
        /// </summary>
        public static readonly BindableProperty IsPasswordValidatedProperty = BindableProperty.Create(nameof(IsPasswordValidated), typeof(bool), typeof(WalletAuthVerificationPage), false, propertyChanged: (bindable, oldVal, newval) =>
        {
            WalletAuthVerificationPage thisPage = (WalletAuthVerificationPage)bindable;
            if ((bool)newval == true)
            {
                thisPage.LoginButtonStateType = ButtonStateEnum.Actived;
            }
            else
            {
                thisPage.LoginButtonStateType = ButtonStateEnum.Disactived;
            }
        });
        public bool IsPasswordValidated
        {
            get { return (bool)GetValue(IsPasswordValidatedProperty); }
            set { SetValue(IsPasswordValidatedProperty, value); }
        }

        public static readonly BindableProperty IsInputtedMobileNumberProperty = BindableProperty.Create(nameof(IsInputtedMobileNumber), typeof(bool), typeof(WalletAuthVerificationPage), false);
        public bool IsInputtedMobileNumber
        {
            get { return (bool)GetValue(IsInputtedMobileNumberProperty); }
            set { SetValue(IsInputtedMobileNumberProperty, value); }
        }
        #endregion

        #region Events of Controls
        protected override bool OnBackButtonPressed()
        {
            // Sets the same null result that the failure branches of doLoginCompany use, before
            // the default back handling.
            SetResult(null);
            return base.OnBackButtonPressed();
        }

        #endregion
        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        protected override string getInputEmailPhone()
        {
            return EmailPhone;
        }

        protected override bool isInputtingPhone()
        {
            // Returns the phone/email decision made in the constructor, which selects the login
            // branch in doLoginCompany.
            return IsInputtedMobileNumber;
        }

        protected override string getInputPassword()
        {
            return Password_Entry.Text;
        }

        /// <summary>
        /// Checks only for non-empty text. A single character already sets IsPasswordValidated and
        /// activates the button.
        /// </summary>
        void PasswordEntryTextChanged()
        {
            if (string.IsNullOrEmpty(getInputPassword()))
            {
                IsPasswordValidated = false;
            }
            else
            {
                IsPasswordValidated = true;
            }
        }

        /// <summary>
        /// Every path that reaches ShowLoading hides the indicator again. Each branch calls
        /// HideLoading before its alert or SetResult, and the catch block hides it when an
        /// exception is thrown.
        /// </summary>
        private async Task doLoginCompany()
        {
            try
            {
                //Validate
                if (!ValidData())
                    return;

                ShowLoading();

                if (isInputtingPhone())
                {
                    // When the account's attempt count equals AccountUser.MAX_LOGIN_FAILED, the
                    // method ends with a null result and makes no API call.
                    if (Account.Attempt == AccountUser.MAX_LOGIN_FAILED)
                    {
                        HideLoading();
                        SetResult(null);
                        return;
                    }
                    
                    //Login with mobile number
                    User user = await Task.Run(async () => await APIService.Instance.Login(getInputEmailPhone(), getInputPassword()));
                    PaginationResponse<Company> companyResponse;

                    // The company is looked up by the CompanyID given to the constructor, not
                    // taken from the login response. An exception from reading Results[0] later
                    // ends in the catch block.
                    companyResponse = await Task.Run(async () => await APIService.Instance.GetCompanyByID(CompanyID));

                    /*Xoa cache*/
                    APIService.Instance.RemoveCacheAll();

                    List<UserRole> roles = await Task.Run(async () => await APIService.Instance.GetUserRoles(user.id));
                    // A login that returns no roles counts as a failure: the alert is shown and
                    // null is set, even though the user call succeeded.
                    if (roles != null && roles.Count > 0)
                    {
                        HideLoading();
                        SetResult(new LoginResult(user, roles, companyResponse.Results[0]));
                    }
                    else
                    {
                        HideLoading();
                        // The alert is awaited, so the null result is set only after it is
                        // dismissed.
                        await DisplayAlert(COMPANY, DATA_RETURN_FAIL.Replace("[x]", LOCATION), OK);
                        SetResult(null);
                    }
                }
                else
                {
                    //Login with email
                    LoginCompany loginCompany = await Task.Run(async () => await APIService.Instance.LoginCompany(getInputEmailPhone(), getInputPassword(), GetServerUrl()));
                    LoginResult result = null;
                    // Only a non-null LoginCompany leads to fetching the user and company. A null
                    // one takes the same alert-and-null path as a phone login with no roles.
                    if (loginCompany != null)
                    {
                        //Login with email and return full company detail
                        User user = null;
                        PaginationResponse<Company> companyResponse;
                        user = await Task.Run(async () => await APIService.Instance.Login(getInputEmailPhone(), getInputPassword()));
                        companyResponse = await Task.Run(async () => await APIService.Instance.GetCompanyByID(CompanyID));

                        /*Xoa cache*/
                        APIService.Instance.RemoveCacheAll();

                        // Roles come from the LoginCompany response rather than from GetUserRoles,
                        // and that response is also attached to the result.
                        result = new LoginResult(user, loginCompany.Roles, companyResponse.Results[0]);
                        result.LoginCompany = loginCompany;
                        HideLoading();
                        SetResult(result);
                    }
                    else
                    {
                        HideLoading();
                        await DisplayAlert(COMPANY, DATA_RETURN_FAIL.Replace("[x]", LOCATION), OK);
                        SetResult(null);
                    }
                }

            }
            catch (Exception e)
            {
                // Reports LOGIN_FAIL with the exception message and, unlike the other failure
                // paths, sets no result.
                HideLoading();
                Error(Constants.LOGIN_FAIL, "", e.Message);
            }
        }

        /// <summary>
        /// Rejects an empty password before ShowLoading and before any API call, so doLoginCompany
        /// returns at once.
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


    }

}
