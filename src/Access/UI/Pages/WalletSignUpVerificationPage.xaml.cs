/*
 * Runs a wallet sign-up screen where two checkboxes gate the register button, and pressing it
 * sends the entered email, names and selected country to the server and then leads the user
 * through OTP entry. The register command calls ProcessRegister, which uses one cancellation token
 * source for the register request, the OTP validation and most later steps. That source is
 * cancelled after the server timeout or from the popup or waiting page. What OTP validation
 * returns decides the ending: a login, a merge-account dialog followed by a login, or an
 * activation page whose result becomes this page's result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.TranslatorUtils;
using Draritia.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static com.cyrodor.Access.CyroDor.UI.Controls.ButtonState;
using com.cyrodor.Access.Server;
namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletSignUpVerificationPage : LoginPage
    {
        #region properties

        #region Accept Command

        /// <summary>
        /// The constructor assigns a command that recomputes IsDataValidated from both checkboxes.
        /// </summary>
        public ICommand AcceptCommand
        {
            get => (ICommand)GetValue(AcceptCommandProperty);
            set => SetValue(AcceptCommandProperty, value);
        }

        public static readonly BindableProperty AcceptCommandProperty =
            BindableProperty.Create(nameof(AcceptCommand), typeof(ICommand), typeof(WalletSignUpVerificationPage),
                null,
                BindingMode.TwoWay);

        #endregion

        #region Open Terms Command

        public ICommand OpenTermsCommand
        {
            get => (ICommand)GetValue(OpenTermsCommandProperty);
            set => SetValue(OpenTermsCommandProperty, value);
        }

        public static readonly BindableProperty OpenTermsCommandProperty =
            BindableProperty.Create(nameof(OpenTermsCommand), typeof(ICommand), typeof(WalletSignUpVerificationPage),
                null,
                BindingMode.TwoWay);

        #endregion

        #region Open Privacy Command

        public ICommand OpenPrivacyCommand
        {
            get => (ICommand)GetValue(OpenPrivacyCommandProperty);
            set => SetValue(OpenPrivacyCommandProperty, value);
        }

        public static readonly BindableProperty OpenPrivacyCommandProperty =
            BindableProperty.Create(nameof(OpenPrivacyCommand), typeof(ICommand), typeof(WalletSignUpVerificationPage),
                null,
                BindingMode.TwoWay);

        #endregion

        #region Register Button Command

        /// <summary>
        /// The constructor assigns a command that runs ProcessRegister; the button's clicked state
        /// is ended in a finally block whether the flow succeeds, returns early or throws.
        /// </summary>
        public ICommand RegisterButtonCommand
        {
            get => (ICommand)GetValue(RegisterButtonCommandProperty);
            set => SetValue(RegisterButtonCommandProperty, value);
        }

        public static readonly BindableProperty RegisterButtonCommandProperty =
            BindableProperty.Create(nameof(RegisterButtonCommand), typeof(ICommand), typeof(WalletSignUpVerificationPage),
                null,
                BindingMode.TwoWay);

        #endregion

        #region Register Button State Type

        /// <summary>
        /// Starts as Disactived and, in this code, changes only through the IsDataValidated change
        /// callback, so registering stays disabled until both boxes are ticked.
        /// </summary>
        public ButtonStateEnum RegisterButtonStateType
        {
            get => (ButtonStateEnum)GetValue(RegisterButtonStateTypeProperty);
            set => SetValue(RegisterButtonStateTypeProperty, value);
        }

        public static readonly BindableProperty RegisterButtonStateTypeProperty =
            BindableProperty.Create(nameof(RegisterButtonStateType), typeof(ButtonStateEnum), typeof(WalletSignUpVerificationPage),
                ButtonStateEnum.Disactived,
                BindingMode.TwoWay);
        #endregion

        #region IsDataValidated
        /// <summary>
        /// The setter is private, and ValidateAcceptChanged is the only writer here.
        /// </summary>
        public bool IsDataValidated
        {
            get => (bool)GetValue(IsDataValidatedProperty);
            private set => SetValue(IsDataValidatedProperty, value);
        }

        public static readonly BindableProperty IsDataValidatedProperty =
            BindableProperty.Create(nameof(IsDataValidated), typeof(bool), typeof(WalletSignUpVerificationPage), false, BindingMode.TwoWay, propertyChanged: (bindable, oldVal, newval) =>
            {
                // Bindable property callbacks fire only on an actual change, so setting false
                // while the value is already false leaves RegisterButtonStateType untouched.
                if ((bool)newval)
                {
                    ((WalletSignUpVerificationPage)bindable).RegisterButtonStateType = ButtonStateEnum.Actived;
                }
                else
                {
                    ((WalletSignUpVerificationPage)bindable).RegisterButtonStateType = ButtonStateEnum.Disactived;
                }
            });

        #endregion

        #region IsInputtedEmail
        public bool IsInputtedEmail
        {
            get => (bool)GetValue(IsInputtedEmailProperty);
            set => SetValue(IsInputtedEmailProperty, value);
        }

        public static readonly BindableProperty IsInputtedEmailProperty =
            BindableProperty.Create(nameof(IsInputtedEmail), typeof(bool), typeof(WalletSignUpVerificationPage), false, BindingMode.TwoWay);
        #endregion

        #endregion Properties

        #region Constructor

        public WalletSignUpVerificationPage()
        {
            InitializeComponent();

            AcceptCommand = new Command(obj => ValidateAcceptChanged());
            // The lambda is async inside a Command, so exceptions are caught here and passed to
            // ExceptionHandled with false rather than escaping the command.
            RegisterButtonCommand = new Command(async obj =>
            {
                try
                {
                    // The release action ends the click as soon as the register request is built,
                    // or earlier if the token is cancelled, so the button does not stay busy
                    // during the OTP dialog.
                    await ProcessRegister(() => btnRegister.EndClicked());
                }
                catch (Exception ex)
                {
                    await ExceptionHandled(ex, false);
                }
                finally
                {
                    // Runs again on every exit path, including exceptions and early returns inside
                    // ProcessRegister.
                    btnRegister.EndClicked();
                }
            });
            OpenTermsCommand = new Command(model => OpenTermPage());
            OpenPrivacyCommand = new Command(model => OpenPrivacyPage());
        }

        #endregion

        #region Method

        #region Initialize


        /// <summary>
        /// Left empty, so none of the email, company, server URL or animation arguments have any
        /// effect on this page.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
        }
        #endregion

        #region UI-related Method

        /// <summary>
        /// Supplies the inherited defaultUrl as the server URL for the base login logic.
        /// </summary>
        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        protected override string getInputEmailPhone()
        {
            return accountName;
        }

        /// <summary>
        /// Sign-up here always treats the account as non-phone input.
        /// </summary>
        protected override bool isInputtingPhone()
        {
            return false;
        }

        /// <summary>
        /// Always an empty password.
        /// </summary>
        protected override string getInputPassword()
        {
            return "";
        }

        /// <summary>
        /// Returns null when the entry is absent; ProcessRegister turns null into an empty string.
        /// </summary>
        private string getInputFirstName()
        {
            return FirstNameEntry?.Text;
        }

        private string getInputLastName()
        {
            return LastNameEntry?.Text;
        }

        #endregion UI-related Method

        #region Validation

        /// <summary>
        /// Example: terms ticked but privacy not gives false, so the register button becomes
        /// Disactived; ticking privacy too gives true and Actived.
        /// </summary>
        private void ValidateAcceptChanged()
        {
            var acceptTerms = TermAndConditionCheckBox.IsChecked;
            var acceptPrivacy = PrivacyCheckBox.IsChecked;
            IsDataValidated = acceptTerms && acceptPrivacy;
        }
        #endregion

        private void OpenTermPage()
        {
            Device.OpenUri(new Uri("https://www.vendor.example/license"));
        }

        /// <summary>
        /// releaseButton may be null; it is called once the register request is built, and it is
        /// also registered on the token so cancellation releases the button.
        /// </summary>
        private async Task ProcessRegister(Action releaseButton = null)
        {
            #region Cancel token
            // Disposed when the using block ends; every server call on the main path takes this
            // token.
            using (var cts = new CancellationTokenSource())
            {
                // Cancels automatically once the server response timeout elapses.
                cts.CancelAfter(ServerAPI.TIMEOUT_RESPONSE);
                var launcher = NavigationLauncher.GetPopupLauncher();
                // Cancelling either the popup or its waiting page cancels the whole registration
                // flow.
                launcher.CancelLaunching(() => cts.Cancel());
                var waitLauncher = launcher.GetWaitingPage();
                waitLauncher.CancelLaunching(() => cts.Cancel());
                cts.Token.Register(releaseButton);
            #endregion

                // The binding context must be this view model, and SelectedCountry must be set,
                // because its countryCode goes into the request and its ContractAddress into OTP
                // validation.
                var formModel = ((WalletSignUpVerificationPageViewModel)betterBindingContext).SelectedCountry;
                // Example: empty name entries give firstName "" and lastName "", never null
                // values.
                var dictionary = new System.Collections.Generic.Dictionary<string, string>()
                {
                    {"email",AccountEntry.Text },
                    {"firstName", getInputFirstName() ?? "" },
                    {"lastName", getInputLastName() ?? "" },
                    {"countryCode",formModel.countryCode}
                };

                // The callback copies the dictionary into the request data, and the device serial
                // and X509 serial number from AccessSetting are sent with it.
                var requestVerifyOTP = await ClientServer.ApiRegister(cts.Token, (requestData) =>
                { FillInput(requestData, dictionary); }, AccessSetting.Serial, AccessSetting.X509SerialNumber);

                // Released after the request is built but before it executes, while the waiting
                // page covers the server call.
                releaseButton?.Invoke();

                var result = await TryCatch.ExecuteAsync(() =>
                ClientServer.ExecuteServerRequestAsync(requestApi: requestVerifyOTP, cts.Token, waitingPage: waitLauncher));

                // The response data is cast directly, so a different data type throws and ends up
                // in the command's exception handler.
                var requestOtpModel = (RequestVerificationOTPModel)result.Data;
                var username = requestOtpModel.SubId == null ? requestOtpModel.Phone : requestOtpModel.Email;

                // The OTP page is filled entirely from the server's response, plus the server URL
                // from AccessSetting, and it shows a back button.
                OTPPage otpPage = OTPPage.CreateGenerateOTP(targetName: requestOtpModel.TargetName, token: requestOtpModel.TokenId, serverUrl: AccessSetting.ServerUrl, subId: requestOtpModel.SubId, id: requestOtpModel.UniqueId, tokenType: requestOtpModel.TokenType, withBackBtn: true, countryName: requestOtpModel.CountryName, destination: requestOtpModel.DestinationationInfo);
                await UIHelper.RunUiTask(() => Navigation.PushModalAsync(otpPage));

                // A null result means the user left the OTP page without submitting a code.
                ProcessResult<OTPResult> otpResult = await otpPage.Result;

                // On dismissal, cancellation is sent in the background with false and without the
                // token, so it is not stopped by a timeout or by the user cancelling.
                if (otpResult == null)
                {
                    await InitializedHelper.RunBackgroundTask(async () =>
                    {
                        var requestCancelRegistration = await ClientServer.ApiCancelRegistration(requestOtpModel.UniqueId, false);
                        var resultCancelRegistration = await ClientServer.ExecuteServerRequestAsync(requestApi: requestCancelRegistration);
                    });

                    return;
                }
                #region process button (ok)

                // The OTP page is popped before validation so the waiting page shows over this
                // page.
                await UIHelper.RunUiTask(() => Navigation.PopModalAsync());
                OTPResult otp = otpResult.Data;

                // Validation combines the page's AccountName, the selected country's contract
                // address, and the code, token id and unique id returned by the OTP page.
                var requestValidateOtp = await ClientServer.ApiValidateOTP(cts.Token, otp.VerificationProcessType, AccountName, requestContract: formModel.ContractAddress, otpCode: otp.Code, tokenId: otp.TokenId, id: otp.UniqueId);

                var resultValidateOTP = await ClientServer.ExecuteServerRequestAsync(requestApi: requestValidateOtp, cts.Token, waitingPage: waitLauncher);

                // A missing or failed validation cancels the registration with true on the same
                // token and waiting page, then ends the flow.
                if (resultValidateOTP == null || resultValidateOTP.IsSuccess == false)
                {
                    var resultCancelRegistration = await ClientServer.ApiCancelRegistrationInBackground(otp.UniqueId, true, cts.Token, waitingPage: waitLauncher);
                    return;
                }
                await InitializedHelper.RunBackgroundTask(async () =>
                {
                    var resultCancelRegistration = await ClientServer.ApiCancelRegistration(otp.UniqueId, true);
                });

                // Only a DataResponse that is a bool holding false skips the branches below; any
                // other response is examined by its type.
                if (!(resultValidateOTP.DataResponse is bool validated) || validated)
                {
                    // A bool response is passed straight to LoginDone as the custom token flag.
                    if (resultValidateOTP.DataResponse is bool)
                    {
                        await LoginDone(customToken: (bool)resultValidateOTP.DataResponse, cancellationToken: cts.Token);
                    }
                    else if (resultValidateOTP.DataResponse is ResponseMergeAccountData mergeData && mergeData != null)
                    {
                        // The server reports an existing account to merge; the dialog is created
                        // with the returned user name and state.
                        MergeAccountPage mergeAccountView = MergeAccountPage.CreateInstance(mergeData.UserName, state: mergeData.State).AutoDispose();
                        await UIHelper.RunUiTask(() => Navigation.PushModalAsync(mergeAccountView));

                        var mergeAccountResult = await mergeAccountView.Result;
                        await UIHelper.RunUiTask(() => Navigation.PopModalAsync());

                        // A null merge result means the user declined, and the flow ends with no
                        // login.
                        if (mergeAccountResult == null)
                            return;

                        // A separate source with no timeout; only the new popup or waiting page
                        // cancels it.
                        using var cts1 = new CancellationTokenSource();
                        var launcheractivating = NavigationLauncher.GetPopupLauncher();
                        launcheractivating.CancelLaunching(cts1.Cancel);
                        var waitLauncheractivating = launcheractivating.GetWaitingPage();
                        waitLauncheractivating.CancelLaunching(cts1.Cancel);
                        // Shows the waiting page before the merge request starts.
                        await waitLauncheractivating.QuickShow();

                        var requestMergeAccount = await ClientServer.ApiValidateMergeAccountFromLogin(cts1.Token, mergeAccountResult.State);
                        var resultMergeAccount = await ClientServer.ExecuteServerRequestAsync(requestApi: requestMergeAccount, cts: cts1.Token, waitingPage: waitLauncheractivating);

                        // The merge response must be a bool, because it is cast directly.
                        await LoginDone(customToken: (bool)resultMergeAccount.DataResponse, cancellationToken: cts1.Token);
                        // Cancelling after the login completes stops the waiting page from
                        // staying open.
                        cts1.Cancel();
                    }
                    else if (resultValidateOTP.DataResponse is Account account)
                    {
                        // An Account response leads to activation instead of login.
                        await ProcessActivation(account);
                    }
                    else
                    {
                        // Any other response type is reported through ExceptionHandle with a
                        // translated message instead of being thrown.
                        new ExceptionHandle().Handle(caller: this, exception: new BlockLogicException(Translator.Translate("ACCOUNT_NOT_SUPPORT_YET")));
                    }

                }
                #endregion

            }
        }
        /// <summary>
        /// Shows an activation page with the sign-up completion label. Only a non-null activation
        /// result closes it without animation, shows the success page for the activated user name,
        /// and becomes this page's result.
        /// </summary>
        private async Task ProcessActivation(Account account)
        {
            ActivationVerificationPage activationVerificationPage =
                                ActivationVerificationPage.CreateActivateAccountPage(account, false, true);

            activationVerificationPage.ActiveButtonLabel = TranslationData.COMPLETE_SIGNUP;

            // Push popup for activate account
            await UIHelper.RunUiTask(() => Navigation.PushModalAsync(activationVerificationPage));

            var activationResult = await activationVerificationPage.Result;

            if (activationResult != null)
            {
                await UIHelper.RunUiTask(() => Navigation.PopModalAsync(false));
                await ActivationAccountSuccessPage.ShowActivationAccountSuccessPage(Navigation, activationResult.Account.UserName);
                SetResult(activationResult);
            }
        }
        #endregion
    }
}
