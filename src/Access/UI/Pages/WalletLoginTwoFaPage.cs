/*
 * Runs the two-factor step of sign-in for one account and its organisations. The first code is
 * requested by requestWhenStart, and ProcessLogin requests one again. Both send the account ID and
 * every company ID through requestOtpFor2FA, under a cancellable loading text, and then start the
 * email countdown. ProcessForgetOtp opens a resend sheet whose email choice requests a new code
 * and shows a toast with the outcome. The nested TaskRunner routes each request through the app's
 * error handling and loading display, so a failed request yields false rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public class WalletLoginTwoFaPage : WalletLoginOTPPage
    {
        private static readonly string TAG = "WalletLoginTwoFaPage";
        /// <summary>
        /// Length handed to StartTimerUpdateEmailView for each countdown.
        /// </summary>
        private static readonly int MAX_COUNT_DOWN = 60;
        private static readonly int MAX_REPEAT_REQUEST = 5;

        public WalletLoginTwoFaPage(Account newAccount, IList<Company> newCompanies, Func<string, bool, Task<User>> processOrganizationsFunc) : base(newAccount.UserName, true)
        {
            accountTwoFa = newAccount;
            companiesTwoFa = newCompanies;
            this.processOrganizationsFunc = processOrganizationsFunc;
            // The code field takes numeric input.
            setInputNumeric(true);
        }

        /// <summary>
        /// Sends the first code once the page is shown; the success flag is discarded.
        /// </summary>
        public async Task requestWhenStart()
        {
            await requestOtp();
        }

        public override async Task ProcessForgetOtp(object sender, EventArgs e)
        {
            var eventHandler = Events.Bound(async (object senderObject, EventArgs arg) => {
                // The sheet's ResultHandler passes its accept value as the sender, which is why
                // the sender is type-checked here. Any value other than RequestResult.Email does
                // nothing.
                if (senderObject != null && senderObject is RequestResult)
                {
                    if ((RequestResult)senderObject == RequestResult.Email)
                    {
                        if (await requestOtp())
                        {
                            await Toast.Success(TranslationData.SUCCESS, TranslationData.REQUEST_SENT_SUCCESS);
                        }
                        else
                        {
                            await Toast.Error(242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR, true, true, 2d, "");
                        }
                    }
                }
            }, this);

            var page = new ActionSheetForgetOtpPopupPage();
            // Hides the SMS, call-me and email-line entries of the sheet.
            page.IsShowSms = false;
            page.IsShowCallMe = false;
            page.IsShowEmailLine = false;
            await PopupNavigation.Instance.PushAsync(page);
            // The sheet's resend countdown follows this page's email countdown, so it shows the
            // same remaining time.
            page.SetBinding(ActionSheetForgetOtpPopupPage.ResendCountDownEmailProperty, new Binding(ResentCountDownEmailProperty.PropertyName, BindingMode.OneWay, source: this));

            page.ResultHandler = (senderParam, accept) =>
            {
                eventHandler(accept, null);
            };

            // Waiting for result at end of command
            await page.Result;
        }


        /// <summary>
        /// Starts the countdown only when the request returned true; a failed request leaves the
        /// countdown as it was. clickRightButton is not used.
        /// </summary>
        protected override async Task ProcessLogin(bool clickRightButton = false)
        {
            await TaskRunner.ErrorHandling.RunAndHandleError(async () =>
            {
                var companyIds = companiesTwoFa.Select(obj => obj.ID).ToList();

                // Cancelling the loading indicator cancels this token, which the request receives.
                var cts = new CancellationTokenSource();
                var resultRequestOtp = await TaskRunner.Progress.RunWithLoadingText(
                    requestOtpFor2FA(accountTwoFa.ID, companyIds, cts.Token),
                    TranslationData.LOGIN_PROGRESS,
                    () => { cts.Cancel(); },
                    false);
                // Hides the loading display once the request has finished or been cancelled.
                await Loading.Hide();
                if (resultRequestOtp)
                {
                    startCountDown();
                }
            });
        }

        /// <summary>
        /// Returns false when the request throws, because the generic runner below falls back to
        /// default(bool).
        /// </summary>
        private async Task<bool> requestOtp()
        {
            return await TaskRunner.ErrorHandling.RunAndHandleError(async () =>
            {
                var companyIds = companiesTwoFa.Select(obj => obj.ID).ToList();

                var cts = new CancellationTokenSource();
                var resultRequestOtp = await TaskRunner.Progress.RunWithLoadingText(
                    requestOtpFor2FA(accountTwoFa.ID, companyIds, cts.Token),
                    TranslationData.LOGIN_PROGRESS,
                    () => { cts.Cancel(); },
                    false);
                await Loading.Hide();
                // Unlike ProcessLogin, this starts the countdown even when the request returned
                // false.
                startCountDown();
                return resultRequestOtp;
            });
        }

        private void startCountDown()
        {
            // When the countdown ends, a blocked sign-in is unblocked and the submit buttons are
            // enabled again.
            StartTimerUpdateEmailView(MAX_COUNT_DOWN, async () =>
            {
                if (isBlockingLoginTwoFa)
                {
                    isBlockingLoginTwoFa = false;
                    enableSubmitButtons(true);
                }
            });
        }

        // The account and the organisations the code is requested for, and the sign-in to the
        // organisations the caller runs once the code is entered.
        private Account accountTwoFa;
        /// <summary>
        /// The company IDs are read from this list again on each request.
        /// </summary>
        private IList<Company> companiesTwoFa;
        private Func<string, bool, Task<User>> processOrganizationsFunc;
        // True while the two-factor sign-in is blocked; the end of the countdown clears it.
        private bool isBlockingLoginTwoFa;

        /// <summary>
        /// How this page runs its requests: ErrorHandling hands an error to the app's error
        /// handling (AccessUtilities.TaskRunner) and Progress shows the loading text while the
        /// task runs (LoadingRunner).
        /// </summary>
        private static class TaskRunner
        {
            public static class ErrorHandling
            {
                public static Task RunAndHandleError(Func<Task> doDelegate)
                {
                    return AccessUtilities.TaskRunner.RunAndHandleError(doDelegate);
                }

                /// <summary>
                /// The result is the default of T when the delegate failed.
                /// </summary>
                public static async Task<T> RunAndHandleError<T>(Func<Task<T>> doDelegate)
                {
                    // If the delegate throws before assigning, result keeps this default; for a
                    // bool request that means false, for a reference type null.
                    T result = default(T);
                    await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
                    {
                        result = await doDelegate();
                    });
                    return result;
                }
            }

            public static class Progress
            {
                public static Task<T> RunWithLoadingText<T>(Task<T> task, string title, Action onCancel, bool isTranslate)
                {
                    // Reorders the arguments, since LoadingRunner takes isTranslate before
                    // onCancel.
                    return LoadingRunner.RunWithLoadingText(task, title, isTranslate, onCancel);
                }
            }
        }
    }
}
