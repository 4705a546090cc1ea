/*
 * Drives the first step of a login screen: the user types an email or phone, may have a non-phone
 * login remembered, then moves on to the password section or to OTP recovery. Recovery offers a
 * resend by SMS or a phone call guarded by a captcha challenge; an answered call is detected by a
 * one-second timer that polls the server and then logs the user in. Three countdown timers feed
 * bindable text properties that a popup binds to, and `doOneTime` starts all three. Activation,
 * Google, OAuth and base64 JSON callbacks each build a `User` and hand it to the page's result
 * setter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using Plugin.InputKit.Shared.Controls;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.core;
using com.cyrodor.wallet.core.Models;
using com.cyrodor.wallet.sdk.lib;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.Server;
using Captcha = com.cyrodor.wallet.sdk.lib.Models.Captcha;

namespace com.cyrodor.Access.UI.Pages
{
    public abstract partial class LoginPage : CredentialPage
    {
        //region field
        protected virtual bool ShowErrorMessageOnUi => false;

        #region Field ForgetOtpCommand
        /// <summary>
        /// Command that opens the OTP recovery sheet. It is assigned once in the constructor, and
        /// being bindable it can also be replaced from bindings.
        /// </summary>
        public ICommand ForgetOtpCommand
        {
            get => (ICommand)GetValue(ForgetOtpCommandProperty);
            set { SetValue(ForgetOtpCommandProperty, value); }
        }

        public static readonly BindableProperty ForgetOtpCommandProperty = BindableProperty.Create(
            "ForgetOtpCommand",
            typeof(ICommand),
            typeof(WalletLoginOTPPage),
            null,
            BindingMode.TwoWay);
        #endregion

        /// <summary>
        /// Holds the full type name of `LoginPage`, for use as a log tag.
        /// </summary>
        private static string TAG = typeof(LoginPage).FullName;

        //region contructor
        public LoginPage(string emailPhone = "", Company company = null, bool enableServerUrl = false,
            bool showAnimation = false) : base(emailPhone, company, enableServerUrl, showAnimation)
        {
            // The command parameter is passed to `ProcessForgetOtp` as the sender, with null event
            // args.
            var eventHandler = Events.Bound(ProcessForgetOtp, this);
            ForgetOtpCommand = new Command(model => eventHandler(model, null));
        }
        //endregion

        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null,
            bool enableServerUrl = false, bool showAnimation = false)
        {
            // Base initialization has to run first because it creates `iEmailPhoneEntry` and
            // `slCenter`, which are used below.
            base.Initialize(emailPhone, companyOfEmail, enableServerUrl, showAnimation);

            HasBackIcon = false;

            NextButton = UtilsHelper.CreateButton("login.submit.button", TranslationData.LOGIN_NEXT,
                Events.Bound(nextToPassword, this), CommonConstant.LoginButtonStyle);
            // The button stays disabled until `ValidateUserNameChanged` sees validated input, or
            // until a saved login is prefilled below.
            NextButton.IsEnabled = false;

            // Buttons
            double viewTop = Device.RuntimePlatform == Device.iOS ? 30 : 20;
            slBotCenter = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, viewTop, 0, 0),
                Children =
                {
                    NextButton,
                }
            };
            slBotCenter.Spacing = 20;


            // A saved login is prefilled only when the caller passed no email or phone, so an
            // explicit value always wins over the remembered one.
            if (!Configuration.Get().SavedLogin.IsNullOrEmpty() && EmailPhone.IsNullOrEmpty())
            {
                IsSavingAccountChecked = true;
                iEmailPhoneEntry.Text = Configuration.Get().SavedLogin;

                // The prefilled text is treated as valid without running validation, so the button
                // is enabled directly.
                NextButton.IsEnabled = true;
            }

            RememberAccount = new Plugin.InputKit.Shared.Controls.RadioButton();
            RememberAccount.Text = TranslationData.REMEMBER;
            RememberAccount.CircleColor = CyroDor.Color.BlueText;
            RememberAccount.Color = CyroDor.Color.BlueText;
            RememberAccount.TextColor = CyroDor.Color.BlueText;
            // The checkbox starts hidden and is shown only once the entry holds a validated
            // non-phone value (see `ValidateUserNameChanged`).
            RememberAccount.IsVisible = false;
            // Mirrors the shared flag so that a prefilled login appears as already remembered.
            RememberAccount.IsChecked = IsSavingAccountChecked;
            RememberAccount.Clicked += Events.Bound(RememberAccount_Clicked, this);

            slCenter.Add(RememberAccount);

            slCenter.Add(slBotCenter);
        }

        private async Task RememberAccount_Clicked(object sender, EventArgs eventArgs)
        {
            if (RememberAccount != null)
            {
                // The shared flag is flipped by hand and the control is then synced to it, so
                // `IsSavingAccountChecked` is the value that counts. `nextToPassword` reads it
                // again later.
                IsSavingAccountChecked = !IsSavingAccountChecked;
                RememberAccount.IsChecked = IsSavingAccountChecked;

                if (IsSavingAccountChecked)
                {
                    // Writes to configuration right away: checking stores the current entry text,
                    // and unchecking clears the stored login.
                    Configuration.Get().SavedLogin = iEmailPhoneEntry.Text;
                }
                else
                {
                    Configuration.Get().SavedLogin = string.Empty;
                }
            }
        }

        protected override async Task nextToPassword(object sender, EventArgs e)
        {
            // Invalid input stops the flow before anything is saved or the base step runs.
            if (iEmailPhoneEntry != null && !iEmailPhoneEntry.IsValidated)
            {
                return;
            }

            // The remembered login is updated only while the checkbox is visible. For phone
            // numbers or unvalidated text it is hidden, so the saved value is left as it was.
            if (RememberAccount != null && RememberAccount.IsVisible)
            {
                if (IsSavingAccountChecked)
                {
                    Configuration.Get().SavedLogin = iEmailPhoneEntry.Text;
                }
                else
                {
                    Configuration.Get().SavedLogin = string.Empty;
                }
            }

            // The base class goes on to the password step, which in turn calls
            // `ShowPasswordSection`.
            await base.nextToPassword(sender, e);
        }

        protected override void ValidateUserNameChanged()
        {
            if (iEmailPhoneEntry != null)
            {
                // The Next button follows the entry's validation state on every change.
                NextButton.IsEnabled = iEmailPhoneEntry.IsValidated;

                // Remembering is offered only for validated input that is not a phone number. For
                // example, a valid email shows the checkbox, while a valid phone number hides it.
                if (iEmailPhoneEntry.IsValidated && !iEmailPhoneEntry.IsPhoneNumber)
                {
                    if (RememberAccount != null)
                    {
                        RememberAccount.IsVisible = true;
                    }
                }
                else
                {
                    if (RememberAccount != null)
                    {
                        RememberAccount.IsVisible = false;
                    }
                }
            }
        }

        protected override Task DoActivationAccount(Account account, bool disableAccountInput = false)
        {
            // Runs in the background through `TaskHelper.RunAndForget` and returns the task that
            // call produces.
            return TaskHelper.RunAndForget(async () =>
            {
                var user = await ActivationAccountPage.GetRepository()
                    .ShowActivationAccountPage(Navigation, account, false, false);
                // A null user means activation did not produce an account, so nothing else
                // happens.
                if (user != null)
                {
                    // A short pause before the success page is pushed, right after the activation
                    // page.
                    await Task.Delay(100);
                    await ActivationAccountSuccessPage.ShowActivationAccountSuccessPage(Navigation,
                        user.UserName ?? account.UserName);

                    var cts = new CancellationTokenSource();
                    // Certificate and OTP credentials skip the server credential exchange and go
                    // straight to `Logins`, under a cancellable loading overlay.
                    if (user.Account.Credential is CertificateCredential)
                    {
                        user = await App.RunWithLoadingText(Logins(user.Account, cts.Token),
                            TranslationData.LOGIN_PROGRESS, () => cts.Cancel());
                    }
                    else if (user.Account.Credential is OTPCredential)
                    {
                        user = await App.RunWithLoadingText(Logins(user.Account, cts.Token),
                            TranslationData.LOGIN_PROGRESS, () => cts.Cancel());
                    }
                    else
                    {
                        // Any other credential type takes the two-phase `Login`: first the
                        // credential exchange with the server, then `Logins`.
                        user = await Login(user.Account.Credential, cts.Token);
                    }

                    // The result is set even when login returned null.
                    setResult(user);
                }
            });
        }

        protected override Task<bool> doExceptionHandled(Exception error)
        {
            // Adds nothing here; errors go to the base handler.
            return base.doExceptionHandled(error);
        }

        protected override async Task<User> doLogin(Func<Task<Account>> func)
        {
            try
            {
                var cts = new CancellationTokenSource();
                // `BeforeLogin` acts as a gate for the current identity. A false result ends the
                // attempt with null, and `func` is never invoked.
                if (!await BeforeLogin(currentIdentity, false, cancellationToken: cts.Token))
                {
                    return null;
                }

                // `func` supplies the account. Any exception from it, or from `Logins`, goes to
                // `doExceptionHandled` and yields null.
                var acc = await func.Invoke();
                return await Logins(acc, cts.Token);
            }
            catch (Exception e)
            {
                await doExceptionHandled(e);
                return null;
            }
        }

        protected virtual Task<bool> HandleActiveResult(Account account)
        {
            // A hook for subclasses. By default any non-null account counts as a successful
            // activation.
            return Task.FromResult(account != null);
        }

        protected virtual async Task<bool> HandleServerException(ApiException apiError)
        {
            // Shows the server's error code and message in a toast, then always returns true.
            await Toast.Error(apiError.code, TranslationData.ERROR, apiError.error);
            return true;
        }

        protected async Task<User> Login(Credential credential, CancellationToken cancellationToken = default)
        {
            // The cancel callbacks cancel this linked source. Its token is passed on to `Logins`,
            // so cancelling the overlay also reaches the account login.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(
                new CancellationTokenSource().Token, cancellationToken);
            // First phase: exchange the credential with the server for an account.
            var acc = await App.RunWithLoadingText(doLoginWithCredential(credential),
                TranslationData.LOGIN_PROGRESS, () => cts.Cancel());

            if (acc != null)
            {
                // Second phase: runs only when the first phase produced an account. Otherwise the
                // method returns null without calling `Logins`.
                return await App.RunWithLoadingText(Logins(acc, cts.Token),
                    TranslationData.LOGIN_PROGRESS, () => cts.Cancel());
            }
            else
            {
                return null;
            }
        }

        private Task<Account> doLoginWithCredential(Credential credential)
        {
            // Passes two handlers to `LogManager.runCatching`: one rethrows the exception, the
            // other logs it under the label `doLoginWithCredential` and yields a null account.
            // Which one applies is decided inside `runCatching`.
            return LogManager.runCatching(ex => throw ex, ex =>
            {
                LogException(ex, "doLoginWithCredential");
                return null;
            }, () => Server.LoginV3.Login(credential));
        }

        protected Task<Account> RegisterDevice(string identity, string encryptPassword = null, bool needToPop = false)
        {
            // Uses the same handler pair as `doLoginWithCredential`, around device registration
            // with the configured OAuth client id.
            return LogManager.runCatching(ex => throw ex, ex =>
            {
                LogException(ex);
                return null;
            }, () => Api.RegisterDeviceAndGetActivateAccountV2(identity,
                Configuration.Get().OAuthClientIDV2, encryptPassword, needToPop));
        }

        protected virtual async Task<Account> GoogleAuthCallback(GoogleCredential credential)
        {
            Account acc = null;
            // A null credential returns null without a toast.
            if (credential != null)
            {
                if (!string.Equals(credential.Email, iEmailPhoneEntry.Text))
                {
                    var tempString = String.Format(TranslationData.ERROR_REGISTRATION_USERNAME_NOT_MATCH,
                        iEmailPhoneEntry.Text);
                    await Toast.Error(103, TranslationData.ERROR, tempString);
                }
                else
                {
                    // On a match, the Google credential is wrapped in a new account.
                    acc = new Account();
                    acc.Credential = credential;
                }
            }

            return acc;
        }

        Draritia.Core.UI.Controls.Button CreateButton(string id, string translateKey,
            EventHandler clicked = null, string style = null)
        {
            var btn = Draritia.Core.UI.Utils.UI.Button(id, translateKey, clicked, style);
            // Button height depends on the platform constants.
            btn.HeightRequest = Device.RuntimePlatform == Device.iOS ? IOS_BUTTON_HEIGHT : ANDROID_BUTTON_HEIGHT;
            return btn;
        }

        protected override void ShowPasswordSection()
        {
            // Hides the Next button area before the base class shows the password section.
            slBotCenter.IsVisible = false;
            base.ShowPasswordSection();
        }

        public void OAuthCallback(string obj)
        {
            TaskHelper.RunAndForget(async () =>
            {
                // The OAuth payload is parsed without awaiting. Only a non-null user is passed to
                // `SetResult`.
                var user = ExtractOAuthData(obj);
                if (user != null)
                {
                    SetResult(user);
                }
            });
        }

        public void LoginCallback(string obj)
        {
            TaskHelper.RunAndForget(async () =>
            {
                // Empty or null input is ignored.
                if (string.IsNullOrEmpty(obj))
                {
                    return;
                }

                // The payload is base64-encoded JSON. It is decoded, parsed and turned into an
                // account through `LoginV3`.
                var json = new Cyteno.Core.JSON.JSONObject(obj.Base64Decode());
                var acc = await LoginV3.GetInstance().ExtractOAuthDataV2(json);
                var user = new User();
                user.Account = acc;
                // The user is built around whatever account came back and set as the result.
                setResult(user);
            });
        }

        #region Method doResendOtp

        public virtual async Task ProcessForgetOtp(object sender, EventArgs e)
        {
            // The popup flow runs through `TaskHelper.RunAsync`, so the caller is not held until
            // the popup closes.
            TaskHelper.RunAsync(async () =>
            {
                // Bind event
                var eventHandler = Events.Bound(async (object senderObject, EventArgs arg) =>
                {
                    // The popup passes its choice in as the sender. Anything that is not a
                    // `RequestResult` is ignored.
                    if (senderObject != null && senderObject is RequestResult)
                    {
                        var accept = (RequestResult)senderObject;

                        // Sent OTP by SMS
                        if (accept == RequestResult.Sms)
                        {
                            // An SMS resend restarts the 60-second resend countdown, but only if
                            // `RequestOTP` reports success.
                            if (await RequestOTP(getInputEmailPhone(), true))
                            {
                                // Start timer
                                StartTimerUpdateResendCodeView();
                            }
                        }
                        // Sent OTP by Call
                        else if (accept == RequestResult.Call)
                        {
                            // A call request goes through the captcha-guarded flow in
                            // `ProcessMakeCall`.
                            await ProcessMakeCall();
                        }
                    }
                }, this);

                // Create popup
                var page = new ActionSheetForgetOtpPopupPage();
                // Only SMS and call options are shown; the email choice and its separator are
                // hidden.
                page.IsShowEmail = false;
                page.IsShowEmailLine = false;

                // Show popup
                await PopupNavigation.Instance.PushAsync(page);

                // Binding countdown
                page.SetBinding(ActionSheetForgetOtpPopupPage.ResendCountDownNumberProperty,
                    new Binding(ResentCountDownNumberProperty.PropertyName, BindingMode.TwoWay, source: this));

                // Two-way bindings let the popup show this page's resend and call countdowns live
                // while it is open.
                page.SetBinding(ActionSheetForgetOtpPopupPage.MakeCallCountDownNumberProperty,
                    new Binding(MakeCallCountDownNumberProperty.PropertyName, BindingMode.TwoWay, source: this));

                // Binding accept result
                page.ResultHandler = (senderParam, accept) => eventHandler(accept, null);

                // Wait popup dismiss
                await page.Result;
            }, this);
        }
        #endregion

        /// <summary>
        /// Turns a raw call response into UI feedback and, if the server sent a new captcha, into a
        /// `Captcha` object.
        /// </summary>
        private async Task<Captcha> afterRequestPhoneCallForOtpCode(CallResultInternal callResultInternal,
            string phoneNumber)
        {
            RequestCallResult callResult = null;
            // A call result is built only when the response carries a sid or a status. Otherwise
            // it stays null, and no polling or success toast follows.
            if (!callResultInternal.sid.IsNullOrEmpty() || !callResultInternal.status.IsNullOrEmpty())
            {
                callResult = new RequestCallResult();
                callResult.sid = callResultInternal.sid;
                callResult.status = callResultInternal.status;
                callResult.timeBlock = callResultInternal.timeBlock;
            }

            // A positive `timeBlock` starts a polling countdown of that many seconds for this sid
            // and phone. For example, `timeBlock` 30 polls about once a second for 30 seconds.
            if (callResult != null && callResult.timeBlock > 0)
            {
                StartTimerUpdateMakeCallView(callResult.timeBlock, callResult.sid, phoneNumber);
            }

            // Success needs a sid. The error toast is shown only when there is neither a sid nor a
            // captcha image, since a new image is a challenge and not a failure.
            if (callResult != null && !callResult.sid.IsNullOrEmpty())
            {
                await Toast.Success(TranslationData.SUCCESS, TranslationData.REQUEST_SENT_SUCCESS);
            }
            else if (callResultInternal.base64Image.IsNullOrEmpty())
            {
                await Toast.Error(242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR);
            }

            // Any captcha image, with its voice clip and key, is returned to the caller. Otherwise
            // the method returns null.
            if (!callResultInternal.base64Image.IsNullOrEmpty())
            {
                return new Captcha
                {
                    Base64Image = callResultInternal.base64Image,
                    Base64Voice = callResultInternal.base64Voice,
                    Key = callResultInternal.key,
                };
            }

            return null;
        }

        private async Task<bool> ProcessMakeCall()
        {
            using (CreateScope())
            {
                var cts = new CancellationTokenSource();

                // The first request is made without an answer, to obtain a captcha challenge. The
                // overlay's cancel cancels `cts`.
                var result = await App.RunWithLoadingText(RequestPhoneCallForCaptcha(cts.Token),
                    TranslationData.REQUESTING, () => cts.Cancel());

                // All three parts must be present. If they are missing, the server's error code is
                // shown when there is one, or 242 otherwise.
                if (result == null || result.callResult == null || result.captchaResult == null)
                {
                    await Toast.Error(result?.apiError?.code ?? 242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR);
                    return false;
                }

                // Only a captcha step is accepted at this point. Any other status counts as a
                // failed request.
                if (result.status != AuthTwoFAResult.StepCaptcha)
                {
                    await Toast.Error(result.apiError?.code ?? 242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR);
                    return false;
                }

                var resultState = result.captchaResult;
                if (resultState != null && resultState.Result != null)
                {
                    // Calls `RequestPhoneCall` with the captcha key and no answer. The request
                    // type and request arrays it returns decide whether the challenge popup is
                    // shown.
                    var data = await RequestPhoneCall(getInputEmailPhone(), null, result.captchaResult.Key, true);
                    if (data != null)
                    {
                        var arrayTypeRequest = data.TypeRequest;
                        var arrayRequests = data.Requests;
                        // Both arrays must be non-empty, or the method returns false at the end of
                        // the branch.
                        if (arrayTypeRequest != null && arrayRequests != null && arrayTypeRequest.Length > 0 &&
                            arrayRequests.Length > 0)
                        {
                            var dict = new Dictionary<string, object>();
                            // The loop is bounded by `TypeRequest`. A shorter `Requests` array
                            // throws `IndexOutOfRangeException`, and duplicate type keys make
                            // `Dictionary.Add` throw `ArgumentException`.
                            for (var i = 0; i < arrayTypeRequest.Length; i++)
                            {
                                dict.Add(arrayTypeRequest[i], arrayRequests[i]);
                            }


                            // The challenge popup shows the captcha image and sound along with the
                            // key.
                            var dialog = await Navigation.ShowChallengeCallPopupPage(TranslationData.CAPTCHA,
                                TranslationData.CAPTCHA_MESSAGE, resultState.Result, resultState.ResultSound,
                                resultState.Key, TranslationData.CAPTCHA_INPUT_HINT, null, true, CyroDor.Color.Red);

                            if (dialog.Action == ChallengeCallPopupPage.BUTTON_POSITIVE)
                            {
                                // An empty answer or a cancelled popup sends nothing, but the
                                // method still returns true.
                                if (!dialog.Data.IsNullOrEmpty())
                                {
                                    // The answer is submitted in the background, so the method
                                    // returns true before the server replies.
                                    TaskHelper.RunAndForget(async () =>
                                    {
                                        // The second request carries the user's answer and reuses
                                        // `cts`, so cancelling either overlay cancels the same
                                        // source.
                                        var callRequest = await App.RunWithLoadingText(
                                            RequestPhoneCallForCaptcha(cts.Token, dialog.Data),
                                            TranslationData.REQUESTING, () => cts.Cancel());

                                        if (callRequest == null || callRequest.callResult == null ||
                                            callRequest.captchaResult == null)
                                        {
                                            await Toast.Error(callRequest?.apiError?.code ?? 242, TranslationData.ERROR,
                                                TranslationData.REQUEST_SENT_ERROR);
                                            return;
                                        }

                                        // A new captcha means the answer was refused; any other
                                        // status means the call was requested.
                                        if (callRequest.status == AuthTwoFAResult.StepCaptcha)
                                        {
                                            await Toast.Error(callRequest.apiError?.code ?? 242, TranslationData.ERROR,
                                                TranslationData.REQUEST_SENT_ERROR);
                                        }

                                        // Runs on both branches, so a refused answer can still
                                        // start polling or report feedback from whatever call data
                                        // came back.
                                        await afterRequestPhoneCallForOtpCode(callRequest.callResult,
                                            getInputEmailPhone());
                                    });
                                }
                            }

                            return true;
                        }
                    }

                    return false;
                }

                // A captcha with no image result skips the challenge and is reported as true.
                return true;
            }
        }

        protected override async Task doOneTime()
        {
            // The base one-time setup runs first. Then all three countdowns start at the default
            // 60 seconds.
            await base.doOneTime();

            // Start timer
            StartTimerUpdateResendCodeView();

            // Start timer
            StartTimerUpdateMakeCallView();
            
            // Start timer
            StartTimerUpdateEmailView();
        }

        /// <summary>
        /// Each call starts a separate one-second timer with its own local count. Starting one does
        /// not stop earlier ones.
        /// </summary>
        protected void StartTimerUpdateResendCodeView(long time = 60)
        {
            // Start count down
            long count = time;
            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                // The count drops before it is displayed. With `time` 60 the first tick shows
                // "(59)", the last shows "(0)", and the text is then cleared and the timer stops.
                count--;

                // Add to resend code
                ResentCountDownNumber = $"({count})";
                if (count > 0)
                {
                    // Continue count down
                    return true;
                }
                else
                {
                    // Stop count down
                    ResentCountDownNumber = "";
                    return false;
                }
            });
        }

        protected void StartTimerUpdateEmailView(long time = 60, Func<Task> onResultNew = null)
        {
            // Replaces the completion callback even when a timer is already running, so the newest
            // callback runs when the count reaches zero.
            this.onResult = onResultNew;
            
            // Start count down
            var lastTime = countDown;
            // `countDown` is a field shared with any timer already running. Setting it restarts
            // that timer's count instead of starting a second one.
            countDown = time;

            // A new timer is started only when no count was in progress. For example, calling this
            // with 10 seconds left just resets the running timer to 60.
            if (lastTime <= 0)
            {
                Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                {
                    countDown--;

                    // Add to resend code
                    ResentCountDownEmail = $"({countDown})";
                    if (countDown > 0)
                    {
                        // Continue count down
                        return true;
                    }
                    else
                    {
                        // The callback runs once the count reaches zero, before the text is
                        // cleared.
                        onResult?.Invoke();
                        // Stop count down
                        ResentCountDownEmail = "";
                        return false;
                    }
                });
            }
        }

        private void StartTimerUpdateMakeCallView(long time = 60, string sid = null, string phone = null)
        {
            // Start count down
            long count = time;
            // Shared by every tick and every background poll, so the first successful login stops
            // later ticks and blocks a second result.
            var callDone = false;
            // Each tick either shows the countdown or, once a call sid and phone are known, polls
            // the server to see whether the call was answered; polling repeats every second until
            // count reaches zero or the call has logged the user in.
            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                if (callDone)
                {
                    return false;
                }

                count--;

                // Without a sid and phone the tick only shows the countdown. While polling,
                // `MakeCallCountDownNumber` is not updated.
                if (sid.IsNullOrEmpty() || phone.IsNullOrEmpty())
                {
                    // Add to resend code
                    MakeCallCountDownNumber = $"({count})";
                }
                else
                {
                    // Each tick starts its own poll without waiting for the previous one to
                    // finish, so several polls can be in flight at once.
                    TaskHelper.RunAndForget(async () =>
                    {
                        var accessForm = AuthenForm.CreateFromType(AuthenType.Call, phone);
                        var result = await App.RunWithLoadingText(
                            S.Api.CheckCallActive(accessForm, sid),
                            TranslationData.REQUESTING);

                        // Only a response with no error and a body leads to a login. Otherwise the
                        // next tick simply polls again.
                        if (result.error == null && result.response != null)
                        {
                            // A new form is built from the identity and challenge signature that
                            // the server returned, to log in as the caller.
                            accessForm = AuthenForm.Create(phone, result.response.Identity, result.response.ChallengeSignature,
                                AuthenType.Call);
                            var acc = await S.Server.doLogin(accessForm);
                            // `callDone` is checked again after the awaited login, because an
                            // earlier overlapping poll may already have set the result.
                            if (acc == null || callDone)
                            {
                                return;
                            }

                            // Set before the toast and result, so that any remaining ticks return
                            // false and stop the timer.
                            callDone = true;

                            using (CreateScope())
                            {
                                await Toast.Success(TranslationData.SUCCESS, TranslationData.LOGIN_SUCCESS);
                                // Accounts created through a phone-call login are marked as
                                // personal.
                                acc.Type = AccountType.Personal;
                                var user = new User();
                                user.Account = acc;
                                SetResult(user);
                            }
                        }
                    });
                }

                // The timer stops when the count reaches zero even if the call was never answered,
                // which ends polling as well.
                if (count > 0)
                {
                    // Continue count down
                    return true;
                }
                else
                {
                    // Stop count down
                    MakeCallCountDownNumber = "";
                    return false;
                }
            });
        }
    }
}
