using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    // The state of ActivationVerificationBasePage and the members its code calls.
    public partial class ActivationVerificationBasePage
    {
        private string _activeButtonLabel;
        private string _codeReceiverAddress;
        private string _userName;
        private string _errorMessage;
        private bool isShowResend;
        private bool _isValidated;
        private double _loginBtnOpacity;

        // The account whose code is entered; whether the device (not the account) is activated;
        // whether the account activates in one step (no code to enter).
        protected Account iAccount;
        protected bool iIsActiveDevice;
        protected bool isActivateOneTime;

        // Whether the code went to a phone (else to an e-mail).
        protected bool IsPhone { get; set; }

        // The captcha popup open for a resend or a call.
        private CaptchaDialog captchaDialog;

        // The account is not known to the server yet: a new code is asked for by the phone number.
        protected bool HasNotAccountId => iAccount == null || iAccount.ID <= 0;

        private ActivationAccountService iAccountService;
        protected ActivationAccountService AccountService => iAccountService ?? (iAccountService = new ActivationAccountService(this));

        /// <summary>
        /// Activates this device for the account with the entered code, keeps the device
        /// account's PIN (empty: none asked) and signs the account in; the user is the page's
        /// result.
        /// </summary>
        protected async Task SetDeviceAccountPin(string pin)
        {
            var account = await AccountService.RunWithLoadingText(authService.activateDevice(iAccount?.ID.ToString(), activationEntry.GetCode()), TranslatorUtils.Resources.TranslationData.REQUESTING, null);
            if (account == null)
            {
                return;
            }
            account.Pin = pin;
            var user = await Logins(account);
            if (user != null)
            {
                SetResult(user);
            }
        }

        /// <summary>
        /// The account requests of the page: the loading popup around a request, and the
        /// account's activation with the code.
        /// </summary>
        protected class ActivationAccountService
        {
            private readonly ActivationVerificationBasePage iPage;

            public ActivationAccountService(ActivationVerificationBasePage page)
            {
                iPage = page;
            }

            public Task<T> RunWithLoadingText<T>(Task<T> task, string title, Action onCancel)
            {
                return App.RunWithLoadingText(task, title, onCancel);
            }

            /// <summary>
            /// Activates the account with the code sent to it and signs it in.
            /// </summary>
            public async Task<User> ActivationAccount(string userName, string otp)
            {
                var account = await RunWithLoadingText(iPage.authService.activateAccount(userName, null, otp), TranslatorUtils.Resources.TranslationData.REQUESTING, null);
                if (account == null)
                {
                    return null;
                }
                return await iPage.Logins(account);
            }
        }
    }
}
