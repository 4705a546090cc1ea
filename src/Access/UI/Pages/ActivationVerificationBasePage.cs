/*
 * Runs the activation-code step of sign-in: the user types a code into an activation entry, and
 * the page submits it either as account activation or as device activation. InitPage must run
 * first, because it records the account, works out whether the user name is a phone number, gets
 * the entry from the subclass and starts the resend and call-me countdowns. The entry's completion
 * callback, the bound ActivationCommand and SetActivateCode all lead to PerformActivateDevice or
 * PerformActivationAccount. SelectOtherOptions opens a popup for requesting a new code by SMS or
 * by phone call; captcha challenges from either path go through the shared captchaDialog. Server
 * errors come back through doExceptionHandled, which turns known codes into ErrorMessage text,
 * lock timers or an alert.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.core.Models;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;


namespace com.cyrodor.Access.UI.Pages
{
    public partial class ActivationVerificationBasePage : CredentialPage, IPageIdentifier
    {
        /// <summary>
        /// Supplied by the subclass through GetActivationEntry during InitPage; stays null until
        /// then, which is why doAppearing and doDisappearing check it.
        /// </summary>
        private ActivationEntry activationEntry;

        #region Add data to share app data
        /// <summary>
        /// Each of these page properties raises OnPropertyChanged with its own name, because the
        /// page is its own BindingContext and the view binds to them directly.
        /// </summary>
        public string ActiveButtonLabel
        {
            get => _activeButtonLabel;
            set
            {
                _activeButtonLabel = value;
                OnPropertyChanged("ActiveButtonLabel");
            }
        }

        public string CodeReceiverAddress
        {
            get => _codeReceiverAddress;
            set
            {
                _codeReceiverAddress = value;
                OnPropertyChanged("CodeReceiverAddress");
            }
        }

        public string UserName
        {
            get => _userName;
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public bool IsShowResend
        {
            get => isShowResend;
            set
            {
                isShowResend = value;
                OnPropertyChanged("IsShowResend");
            }
        }

        public static readonly BindableProperty ActivationCommandProperty =
            BindableProperty.Create("ActivationCommand", typeof(ICommand), typeof(ActivationVerificationPage), defaultBindingMode: BindingMode.TwoWay);

        public ICommand ActivationCommand
        {
            get => (ICommand)GetValue(ActivationCommandProperty);
            set => SetValue(ActivationCommandProperty, value);
        }

        /// <summary>
        /// Not set by the view: it is recomputed in OnPropertyChanged whenever IsValidated changes,
        /// giving 1 when the code is valid and 0.7 otherwise.
        /// </summary>
        public double LoginBtnOpacity
        {
            get => _loginBtnOpacity;
            set
            {
                _loginBtnOpacity = value;
                OnPropertyChanged("LoginBtnOpacity");
            }
        }
        #endregion

        #region Muti-option actions
        public void SelectOtherOptions(object sender, EventArgs e)
        {
            // A phone user name is normalised to E.164 once here, so the SMS request and the call
            // request both get the same number.
            string PhoneEmail = UserName;
            if (IsPhone)
            {
                PhoneEmail = UserName.GetSanitizedE164Phone(DefaultCountry);
            }

            CyroDor.UI.Pages.Popups.ActionSheetForgetOtpPopupPage page = new CyroDor.UI.Pages.Popups.ActionSheetForgetOtpPopupPage();
            // The popup only offers SMS and call options on this page; the email option and its
            // separator are hidden.
            page.IsShowEmail = false;
            page.IsShowEmailLine = false;

            //set binding for count down
            page.SetBinding(CyroDor.UI.Pages.Popups.ActionSheetForgetOtpPopupPage.ResendCountDownNumberProperty, new Binding(CredentialPage.ResentCountDownNumberProperty.PropertyName, mode: BindingMode.TwoWay,
                    source: this));
            // Only phone users get the call-me countdown binding; email users get the SMS button
            // relabelled as a resend and the call option hidden.
            if (IsPhone)
            {
                page.SetBinding(CyroDor.UI.Pages.Popups.ActionSheetForgetOtpPopupPage.MakeCallCountDownNumberProperty, new Binding(CredentialPage.MakeCallCountDownNumberProperty.PropertyName, mode: BindingMode.TwoWay,
                   source: this));
            }
            else
            {
                page.TitleForSmsButton = TranslationData.RESEND_VERIFICATION_CODE;
                page.IsShowCallMe = false;
            }

            // The popup passes its RequestResult as the sender, so the handler branches on that
            // value: Sms asks for a new code and Call asks for a voice call. Any other sender does
            // nothing.
            EventHandler resultHandler = Events.Bound(async (senderObj, arg) =>
            {
                if (senderObj != null && senderObj is CyroDor.UI.Pages.Popups.RequestResult)
                {
                    CyroDor.UI.Pages.Popups.RequestResult retry = (CyroDor.UI.Pages.Popups.RequestResult)senderObj;
                    if (retry == CyroDor.UI.Pages.Popups.RequestResult.Sms)
                    {
                        await RequestNewActivationCode(PhoneEmail);
                    }
                    else if (retry == CyroDor.UI.Pages.Popups.RequestResult.Call)
                    {
                        await RequestMakeCallForACtivationCode(PhoneEmail);
                    }
                }
            }, this);
            // Adapts the popup's (sender, result) callback so that the chosen result reaches
            // resultHandler as its sender argument.
            page.ResultHandler = (senderParam, retry) => { resultHandler(retry, null); };
            App.RunOnMain(async () =>
            {
                await PopupNavigation.Instance.PushAsync(page);
                await page.Result;
            }, this);
        }

        private async Task RequestNewActivationCode(string phoneOrEmail)
        {
            // A new code is requested only when a server URL is known or can be resolved. The
            // 60-second resend countdown restarts only when the request returns true.
            if (await ValidSeverUrl())
            {
                bool tmpResult = await ReRequestActivationCode(phoneOrEmail, HasNotAccountId, iIsActiveDevice);
                if (tmpResult)
                {
                    StartTimerUpdateRequestCode();
                }
            }
        }
        /// <summary>
        /// Counts down once a second and shows the remaining seconds in ResentCountDownNumber. With
        /// the default 60 the first tick shows "(59)"; on the 60th tick the count reaches 0, so the
        /// label and ErrorMessage are cleared and the timer stops. A time of 0 or less clears on
        /// the first tick.
        /// </summary>
        private void StartTimerUpdateRequestCode(long time = 60)
        {
            long count = time;
            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                count--;
                ResentCountDownNumber = "(" + count + ")";
                if (count > 0) return true;
                else
                {
                    ResentCountDownNumber = String.Empty;
                    ErrorMessage = "";
                    return false;
                }
            });
        }

        /// <summary>
        /// Asks the server to call the number with the code. afterRequestPhoneCallForOtpCode shows
        /// toasts and starts the call countdown. If the server answers with a captcha, any open
        /// captcha dialog is dismissed and a new one is shown.
        /// </summary>
        private async Task<bool> RequestMakeCallForACtivationCode(string phoneNumber)
        {
            Captcha tmpResult = null;
            CancellationTokenSource cts = new CancellationTokenSource();
           
            CallResultInternal callResult = await AccountService.RunWithLoadingText(authService.requestPhoneCallForOtpCode(phoneNumber), TranslationData.REQUESTING, () =>
            {
                cts.Cancel();
            });
            tmpResult = await afterRequestPhoneCallForOtpCode(callResult, phoneNumber);
            

            if (tmpResult != null)
            {
                if (captchaDialog != null)
                {
                    await captchaDialog.DismissAsync();
                    captchaDialog = null;
                }
                // The dialog's submit callback repeats the call request with the typed captcha and
                // returns the next captcha, or null when none is needed, so the dialog can keep
                // challenging until the server accepts.
                captchaDialog = Captcha.AlertAsyncWithDialog(tmpResult.base64Image, tmpResult.base64Voice, tmpResult.Key, async (captchaKey, captcha) =>
                {
                    CallResultInternal lCallResult = await AccountService.RunWithLoadingText(authService.requestPhoneCallForOtpCode(phoneNumber,captcha), TranslationData.REQUESTING, () =>
                    {
                        cts.Cancel();
                    });
                    Captcha lResult = await afterRequestPhoneCallForOtpCode(lCallResult, phoneNumber);
                    return lResult;

                }, () =>
                {
                    cts.Cancel();
                });
            }
            // Returns true whatever the outcome; success and failure reach the user only through
            // toasts and the captcha dialog.
            return true;

        }
        /// <summary>
        /// Turns the raw call response into UI effects. A RequestCallResult exists only when sid or
        /// status is present; a positive timeBlock starts a call countdown that polls status by
        /// sid.
        /// </summary>
        private async Task<Captcha> afterRequestPhoneCallForOtpCode(CallResultInternal callResultInternal, string phoneNumber)
        {
            RequestCallResult requestCallResult = null;
            if (!callResultInternal.sid.IsNullOrEmpty() || !callResultInternal.status.IsNullOrEmpty())
            {
                requestCallResult = new RequestCallResult();
                requestCallResult.sid = callResultInternal.sid;
                requestCallResult.status = callResultInternal.status;
                requestCallResult.timeBlock = callResultInternal.timeBlock;
            }
            if (requestCallResult != null && requestCallResult.timeBlock > 0)
            {
                StartTimerUpdateMakeCallView(requestCallResult.timeBlock, requestCallResult.sid, phoneNumber);
            }
            
            // A non-empty sid means success. The error toast appears only when there is neither a
            // sid nor a captcha image, so a captcha challenge shows no error. Example: sid empty,
            // image present gives no toast and returns a Captcha.
            if(requestCallResult != null && !requestCallResult.sid.IsNullOrEmpty())
                await Utils.Toast.Success(TranslationData.SUCCESS, TranslationData.REQUEST_SENT_SUCCESS);
            else if (callResultInternal.base64Image.IsNullOrEmpty())
            {
                await Utils.Toast.Error(242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR);
            }
            if (!callResultInternal.base64Image.IsNullOrEmpty())
            {
                return new Captcha()
                {
                    base64Image = callResultInternal.base64Image,
                    base64Voice = callResultInternal.base64Voice,
                    key = callResultInternal.key
                };
            }
            return null;
        }
        /// <summary>
        /// Without both sid and phone this is a plain once-a-second countdown in
        /// MakeCallCountDownNumber. With both, each tick also polls the call's status records and
        /// shows a status text when one is available.
        /// </summary>
        private void StartTimerUpdateMakeCallView(long time = 60, string sid = null, string phone = null)
        {
            long count = time, skipCallChecking = -1;
            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                count--;
                if (sid.IsNullOrEmpty() || phone.IsNullOrEmpty())
                {
                    MakeCallCountDownNumber = "(" + count + ")";
                }
                else
                {
                    // This runs asynchronously, so its label update can land after the outer tick
                    // has already returned; the outer tick alone decides when the timer stops.
                    App.GetInstance().Network.RunnerHelper(async () =>
                    {
                        var callStatuses = await App.GetInstance().AccountService.GetCallStatusInfo(sid, phone);
                        if (callStatuses != null)
                        {
                            // Several status records may come back; the one with the latest
                            // LastUpdateAt is taken as current.
                            var callStatus = callStatuses.SortAsImmutable(t => t.Value.LastUpdateAt).LastOrDefault().Value;

                            if (callStatus != null && callStatus.IsCompletedCall() && skipCallChecking < 0)
                            {
                                skipCallChecking = count - 10;
                            }

                            // Once the countdown has run out, a late poll result clears the label
                            // instead of showing a stale count or status.
                            if (count <= 0)
                            {
                                MakeCallCountDownNumber = String.Empty;
                                return;
                            }

                            var statusString = getCallStatusString(callStatus);
                            if (statusString.IsNullOrEmpty())
                            {
                                MakeCallCountDownNumber = "(" + count + ")";
                            }
                            else
                            {
                                MakeCallCountDownNumber = "(" + statusString + ")";
                            }
                        }
                        else
                        {
                            if (count <= 0)
                            {
                                MakeCallCountDownNumber = String.Empty;
                            }
                            else
                            {
                                MakeCallCountDownNumber = "(" + count + ")";
                            }
                        }
                    });
                }
                // With the default 60 the timer runs 60 ticks. On the last tick count is 0, so the
                // label is cleared and false stops Device.StartTimer.
                if (count > 0) return true;

                MakeCallCountDownNumber = String.Empty;
                return false;
            });
        }
        #endregion

        #region Code logic

        /// <summary>
        /// The page binds to itself, so the view's bindings resolve against the properties above.
        /// The command routes to OnActivationClick, whose try/catch keeps exceptions from escaping
        /// the async handler.
        /// </summary>
        public ActivationVerificationBasePage() : base("")
        {
            _activeButtonLabel = TranslationData.ACTIVATE;
            _loginBtnOpacity = 1;

            BindingContext = this;
            ErrorMessage = null;
            ActivationCommand = new Command(async (obj) =>
            {
                OnActivationClick(obj, null);
            });
        }

        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
        }

        /// <summary>
        /// Keeps LoginBtnOpacity in step with IsValidated; because IsValidated's setter goes
        /// through this override, the button fades at the same moment the code becomes invalid.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            //handling of event with property
            if (propertyName.Equals(nameof(IsValidated)))
            {
                LoginBtnOpacity = IsValidated ? 1 : 0.7;
            }
        }

        /// <summary>
        /// The base returns null, but InitPage uses the result without a null check, so subclasses
        /// that call InitPage must return a real entry.
        /// </summary>
        protected virtual ActivationEntry GetActivationEntry()
        {
            return null;
        }

        protected virtual WalletAuthCreationPage GetAuthenCreationPage()
        {
            return null;
        }

        /// <summary>
        /// Order matters here. The credential check compares the new account with the previous
        /// iAccount and UserName, so it must run before those fields are overwritten. The
        /// credential is carried over only when the new account has none, the same user-name prefix
        /// matches and the device or account mode is unchanged.
        /// </summary>
        protected virtual void InitPage(Account acc, bool fromLink, bool isCreateNew)
        {
            if(acc.Credential == null)
            {
                if(iAccount?.Credential != null && !UserName.IsNullOrEmpty() && iIsActiveDevice == !isCreateNew && acc.UserName.StartsWith(UserName))
                {
                    acc.Credential = iAccount.Credential;
                }
            }
            iAccount = acc;
            isActivateOneTime = acc.ActivateOneTime;
            UserName = acc.UserName;
            iIsActiveDevice = !isCreateNew;
            // Removes each of the three markers wherever it occurs in the user name, leaving the
            // address shown as the code's receiver; a null user name gives an empty string.
            CodeReceiverAddress = UserName?.Replace(":g+:", "") ?? "";
            CodeReceiverAddress = CodeReceiverAddress?.Replace(":ssosaml:", "") ?? "";
            CodeReceiverAddress = CodeReceiverAddress?.Replace(":oa:", "") ?? "";
            IsPhone = false;
            if (UserName.IsPhoneNumber(DefaultCountry))
            {
                IsPhone = true;
            }
            // When the page opens from a link, neither countdown starts.
            if (!fromLink)
            {
                StartTimerUpdateMakeCallView();
                StartTimerUpdateRequestCode();
            }


            Title = CustomTitle = iIsActiveDevice ? TranslationData.ACTIVATION_DEVICE_TITLE : TranslationData.ACTIVATION_TITLE;

            activationEntry = GetActivationEntry();
            
            activationEntry.Visible = true;

            // Each change in the entry updates IsValidated. Submission happens automatically only
            // when the entry reports done at index 6, after a 500 ms pause. Exceptions are logged
            // and handed to ExceptionHandled because this async lambda has no caller to catch
            // them.
            activationEntry.Completed = async (isDone, index) =>
            {
                try
                {
                    IsValidated = isDone;
                    if (isDone && index == 6)
                    {
                        await Task.Delay(500);
                        await ActivationEntryCompleted();
                    }
                }
                catch (Exception e)
                {
                    Log.Debug(TagLog, "activationEntry Completed exception: " + e.Message + " ==== " + e.StackTrace);
                    await ExceptionHandled(e);
                }
            };
               
            // For one-time activation the entry is disabled, and ActivationEntryCompleted also
            // refuses to submit.
            if (isActivateOneTime)
            {
                activationEntry.IsEnabled = false;
            }
        }

       
        protected override async Task doAppearing()
        {
            await base.doAppearing();

            if (activationEntry != null)
                await activationEntry.FocusFistCell();
        }

        protected override Task doDisappearing()
        {
            activationEntry?.UnFocusFocusFistCell();
            return base.doDisappearing();
        }

        /// <summary>
        /// The single submit path for the entry and the button: it does nothing for one-time
        /// activation or when the code is not validated, and otherwise picks device or account
        /// activation from iIsActiveDevice.
        /// </summary>
        private async Task ActivationEntryCompleted()
        {
            if (!isActivateOneTime)
            {
                if (!IsValidated) return;

                if (iIsActiveDevice)
                {
                    await PerformActivateDevice();
                }
                else
                {
                    await PerformActivationAccount();
                }
            }
        }

        public bool IsValidated
        {
            get => _isValidated;
            set
            {
                _isValidated = value;
                OnPropertyChanged("IsValidated");
            }
        }
        ///<summary>
        ///Check market server URL is empty or not
        ///return true if all checking successfully, otherwise false
        ///</summary>
        private async Task<bool> ValidSeverUrl(string loadingText = null)
        {
            // When the app already has a WalletServerUrl, nothing is checked and the result is
            // true.
            bool success = true;

            if (App.GetInstance().WalletServerUrl == null)
            {
                // The configured URL is trimmed and lower-cased before use. An empty value shows
                // an error toast and returns false; otherwise the result of resolving it through
                // the network service is returned. Cancelling the loading overlay cancels the
                // token passed to that request.
                string serverUrl = GetServerUrl().Trim().ToLower();
                if (string.IsNullOrEmpty(serverUrl))
                {
                    await Utils.Toast.Error(132, TranslationData.ERROR, TranslationData.LOGIN_SERVER_URL_EMPTY);
                    success = false;
                }
                else
                {
                    CancellationTokenSource cts = new CancellationTokenSource();
                    success = await App.RunWithLoadingText(App.GetInstance().Network.requestServerUrl(serverUrl, cts.Token), loadingText, () =>
                    {
                        cts.Cancel();
                    });
                }

            }
            return success;
        }

        private async Task<bool> ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Decides by the page's UserName, not by any address passed to the request methods.
        /// </summary>
        private bool isInputtingPhone()
        {
            return UserName.IsPhoneNumber(DefaultCountry);
        }

        public async void OnActivationClick(object sender, EventArgs e)
        {
            try
            {
                await ActivationEntryCompleted();
            }
            catch (Exception ex)
            {
                await ExceptionHandled(ex);
            }
        }

        private async Task PerformActivateDevice()
        {
            if (await ValidateData())
            {
                Log.Debug(TagLog, "Bypass password verify");
                await SetDeviceAccountPin("");
            }
        }

        /// <summary>
        /// Fills the entry with the code and submits at once. This skips the IsValidated and
        /// one-time checks that ActivationEntryCompleted applies.
        /// </summary>
        public async Task SetActivateCode(string code)
        {
            activationEntry.SetCode(code);
            if (iIsActiveDevice)
            {
                await PerformActivateDevice();
            }
            else
            {
                await PerformActivationAccount();
            }
        }
        /// <summary>
        /// When an ActivationWaitingPage is on top of the modal stack, it is popped before the
        /// result is passed to the base page.
        /// </summary>
        public override void SetResult(com.cyrodor.Access.Models.User value)
        {
            var c = Navigation.ModalStack.LastOrDefault();
            if(c is Access.UI.Controls.ActivationWaitingPage)
            {
                Navigation.PopModalAsync();
            }
            base.SetResult(value);
        }

        /// <summary>
        /// IsValidated is cleared first, which also dims the button, so a repeat tap cannot submit
        /// again while the request runs. The result is set only when the server returns a user.
        /// </summary>
        private async Task PerformActivationAccount()
        {
            IsValidated = false;
            var user = await doActivationAccountByOtp(UserName,activationEntry.Code);
            if (user != null)
            {
                this.SetResult(user);
            }
        }

        private async Task<com.cyrodor.Access.Models.User> doActivationAccountByOtp(string phone, string otp)
        {
            return await AccountService.ActivationAccount(phone, otp);
        }

        protected override async Task doOneTime()
        {
            await base.doOneTime();
        }

        /// <summary>
        /// The first three branches apply only when ParseException has not already resolved the
        /// error. The block and NFC branches apply even to resolved errors. Errors matching no
        /// branch go back as unhandled.
        /// </summary>
        protected override Task<bool> doExceptionHandled(Exception error)
        {
            ProcessError applicationException = Utils.Error.ParseException(error);
            bool isHandled = applicationException.IsResolved;

            if (!isHandled && applicationException.ErrorCode != null
                && applicationException.ErrorCode.DetailError.Equals(ApiCode.PIN_ERROR_NOT_MATCH_MESSAGE))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ErrorMessage = TranslationData.PIN_ERROR_NOT_MATCH_MESSAGE;
                });
                isHandled = true;
            }
            else if (!isHandled && applicationException.ErrorCode != null
               && applicationException.ErrorCode.DetailError.Equals(ApiCode.ERROR_WRONG_OTP))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ErrorMessage = applicationException.Description;
                });
                isHandled = true;
            }
            else if (!isHandled && applicationException.ErrorCode != null
              && applicationException.ErrorCode.DetailError.Equals(ApiCode.ACTIVATION_CODE_EXPIRED))
            {
                HandleExpiredActivation();
                isHandled = true;
            }
            else if (applicationException.ErrorCode != null && applicationException.ErrorCode.DetailError.Equals(ApiCode.ERROR_ACTIVE_BLOCK) && applicationException.Params != null && applicationException.Params.Count > 0)
            {
                // The block parameter is read as a lock duration in seconds. Example: "120"
                // restarts both countdowns at 120, so the first tick shows "(119)".
                String mLockBlock = applicationException.Params.Get(Const.Param.BLOCK_LOCK_ACTIVE);
                long lockTime = long.Parse(mLockBlock);

                HandleTemporaryLockActive(lockTime);
                isHandled = true;
            }
            else if (applicationException.ErrorCode != null && applicationException.ErrorCode.Code == (int)ErrorCode.NFCTagsNotSupported)
            {
                // The credential page closes only after the alert task finishes.
                Loading.AlertAsync(TranslationData.ACTIVATION_TRANSACTION_FAILED, TranslationData.ERROR, TranslationData.OK, false, true, "ic_info.png")
                .ContinueWith(async (err) =>
                {
                    await App.GetInstance().CloseCredentialPage();
                });
                isHandled = true;
            }
            return Task.FromResult(isHandled);
        }
        private void HandleExpiredActivation()
        {
            App.RunOnMain(() =>
            {
                ErrorMessage = TranslationData.ACTIVATION_CODE_EXPIRED;
            });
        }

        /// <summary>
        /// Restarts both countdowns with the lock time, so the resend and call options show the
        /// lock period in place of the usual 60 seconds.
        /// </summary>
        private void HandleTemporaryLockActive(long lockTime)
        {
            App.RunOnMain(() =>
            {
                ErrorMessage = TranslationData.ERROR_ACTIVE_BLOCK;
            });
            StartTimerUpdateMakeCallView(lockTime);
            StartTimerUpdateRequestCode(lockTime);
        }

        /// <summary>
        /// Backing out completes the page with a null user before normal back handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            SetResult(null);
            return base.OnBackButtonPressed();
        }

        public string GetId()
        {
            // Uses the runtime type, so each subclass reports its own name.
            return GetType().Name;
        }
        #endregion

        #region Request

        private async Task<Captcha> reRequestCode(string phoneOrEmail, bool hasNotAccountId, bool isActiveDevice, string captchaCode)
        {
            Captcha tmpResult = null;
            CancellationTokenSource cts = new CancellationTokenSource();
            // A phone user's resend goes out with the number in E.164 form and a loading overlay.
            // An email user's resend goes out directly, with no overlay. A returned Captcha means
            // the server wants a captcha answered before it resends.
            if (isInputtingPhone())
            {
                tmpResult = await AccountService.RunWithLoadingText(authService.resendOtpCode(phoneOrEmail.GetSanitizedE164Phone(), captchaCode, hasNotAccountId, isActiveDevice),
                   TranslationData.REQUESTING, () =>
                {
                    cts.Cancel();
                });
            }
            else
            {
                tmpResult = await authService.resendOtpCode(phoneOrEmail, captchaCode, hasNotAccountId, isActiveDevice);
            }
            return tmpResult;
        }

        private async Task<bool> ReRequestActivationCode(string phoneOrEmail, bool hasNotAccountId, bool isActiveDevice)
        {
            // The first try sends no captcha. If one comes back, any open dialog is replaced by a
            // new one whose submit callback resends with the answer and returns the next challenge
            // or null. The dialog gets no cancel callback.
            Captcha tmpResult = await reRequestCode(phoneOrEmail, hasNotAccountId, isActiveDevice, null);
            if (tmpResult != null)
            {
                if (captchaDialog != null)
                {
                    await captchaDialog.DismissAsync();
                    captchaDialog = null;
                }
                captchaDialog = Captcha.AlertAsyncWithDialog(tmpResult.base64Image, tmpResult.base64Voice, tmpResult.Key, async (captchaKey, captcha) =>
                {
                    Captcha lResult = await reRequestCode(phoneOrEmail, hasNotAccountId, isActiveDevice, captcha);
                    return lResult;

                }, null);
            }
            // Returns true whatever happened, so RequestNewActivationCode restarts the resend
            // countdown even when a captcha is still waiting.
            return true;
        }
        #endregion
    }
}
