/*
 * Runs the credential page's sign-in steps: requesting an OTP code, verifying the code or a
 * password, and checking the server URL before login. Each server call goes through LoadingRunner
 * with a translated progress text and a cancel callback. openOTPPage shows a modal OTP or password
 * page and passes the user it yields to setResult. onPageAppearing refreshes content, focuses the
 * OTP entry and applies a pending width change.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;

using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using com.cyrodor.wallet.authV2;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<User>
    {
        /// <summary>
        /// A null captcha means the request succeeded and shows the success toast. A non-null
        /// captcha shows the error toast. When showResult is false, nothing is shown.
        /// </summary>
        async Task afterRequestOtp(bool showResult, Captcha captcha)
        {
            if (showResult)
            {
                if (captcha == null)
                {
                    var _ = await Toast.Success(TranslationData.SUCCESS, TranslationData.REQUEST_SENT_SUCCESS);
                }
                else
                {
                    var res = await Toast.Error(TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR);
                }
            }
        }

        async Task<Captcha> verifyOtpCode(Captcha captcha, bool showResult)
        {
            var cts = new System.Threading.CancellationTokenSource();

            // The captcha code is sent only when a captcha is given, since captcha?.code is null
            // otherwise. The Captcha returned by the server goes to afterRequestOtp and is also
            // returned to the caller.
            var result = await LoadingRunner.RunWithLoadingText(authService.requestOtpCodeForPhoneNumber(getInputEmailPhone(), captcha?.code), TranslationData.REQUESTING, () => cts.Cancel());

            await this.afterRequestOtp(showResult, result);

            return result;
        }

        async Task<Account> doVerifyOtp()
        {
            var cts = new System.Threading.CancellationTokenSource();

            // The text of the password entry is sent as the OTP code for EmailPhone.
            var account = await LoadingRunner.RunWithLoadingText(authService.verifyOtp(EmailPhone, getInputPassword()), TranslationData.LOGIN_PROGRESS, () => cts.Cancel());

            return account;
        }
        async Task<Account> doTraditionalEmailLogin()
        {
            var cts = new System.Threading.CancellationTokenSource();

            var account = await LoadingRunner.RunWithLoadingText(authService.authenticateWithEmail(EmailPhone, getInputPassword()), TranslationData.LOGIN_PROGRESS, () => cts.Cancel());

            return account;
        }

        protected async Task openOTPPage()
        {
            ContentPageAsync<User> page;
            // Phone input opens the OTP page, and any other input opens the password page.
            if (this.isInputtingPhone())
            {
                page = this.CreateOTPPage(EmailPhone);
            }
            else
            {
                page = this.CreatePasswordPage(EmailPhone);
            }

            await Navigation.PushModalAsync(page);
            // Waits until the modal page completes its Result, then passes that user on as this
            // page's result.
            var user = await page.Result;
            this.setResult(user);
        }

        async void onSubmitClicked(object sender, EventArgs e)
        {
            await doSubmit();
        }

        async void onEntryCompleted(object sender, EventArgs e)
        {
            await doSubmit();
        }

        async Task onPageAppearing()
        {
            await refreshContent();

            if (otpView != null && EmailPhone.IsPhoneNumber(DefaultCountry) && otpView.Visible)
            {
                await otpView.FocusFistCell();
            }

            if (iOldWidth != iCurrentWidth)
            {
                updateSize(iCurrentWidth);
            }
            // Resetting to -1 means a stored width triggers updateSize on one appearance only.
            iOldWidth = -1d;
        }

        async Task<bool> validateServerUrl(string loadingText)
        {
            bool isValid = true;

            // With an active user, no server check is made and the method returns true.
            if (iActiveUser == null)
            {
                // The URL is trimmed before the empty check, so whitespace-only input counts as
                // empty.
                string serverUrl = GetServerUrl().Trim().ToLower();
                if (string.IsNullOrEmpty(serverUrl))
                {
                    await Toast.Error(TranslationData.ERROR, TranslationData.LOGIN_SERVER_URL_EMPTY);
                    isValid = false;
                }
                else
                {
                    var cts = new System.Threading.CancellationTokenSource();
                    // The token is passed here, so the loading cancel callback can stop
                    // ConfigServerUrl. Its result becomes the return value.
                    isValid = await LoadingRunner.RunWithLoadingText(com.cyrodor.Access.Utils.UtilsHelper.ConfigServerUrl(serverUrl, cts.Token), loadingText, () => cts.Cancel());
                }
            }

            return isValid;
        }
    }
}
