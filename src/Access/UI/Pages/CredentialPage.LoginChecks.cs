/*
 * Login helpers for the credential page. They prune stored users, check an email before login,
 * finish an account login, show an SMS confirmation dialog and run an OTP request that may need a
 * captcha. Account login goes through up to three steps in order: the privacy policy prompt, a
 * forced password change, then the organisation login. The captcha flow takes two callbacks: one
 * requests the OTP without a captcha, and the other retries with the captcha key and the code the
 * user enters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Extensions;
using Cyteno.Core.Webs;
using Xamarin.Forms;
using SdkCaptcha = com.cyrodor.wallet.sdk.lib.Models.Captcha;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<User>
    {
        /// <summary>
        /// Returns true once it has deleted at least one user. For example, with three stored users
        /// and one logged in, it deletes two and returns true. Except compares users with User's
        /// default equality, so matching depends on how User defines Equals.
        /// </summary>
        private static async Task<bool> deleteUsersExcept(IList<User> loggedInUsers)
        {
            IList<User> allUsers = global::Platform.ManagerRegistry.Users.GetAll(default(Func<User, bool>));

            if (allUsers == null || allUsers.Count <= 0)
            {
                return false;
            }

            // A null loggedInUsers means the whole stored list is deleted.
            IList<User> removeUsers = loggedInUsers != null ? allUsers.Except(loggedInUsers).ToList() : allUsers;

            if (removeUsers == null || removeUsers.Count <= 0)
            {
                return false;
            }

            foreach (var user in removeUsers)
            {
                await global::Platform.ManagerRegistry.Users.DeleteUser(user, true);
            }

            return true;
        }

        public async Task<bool> doLoginAsync(string email, bool checkAccountExist = false, CancellationToken cancellationToken = default)
        {
            // A blank or whitespace email shows an error toast and fails before any server check.
            if (email.IsNullOrWhiteSpace())
            {
                await Toast.Error(112, TranslationData.ERROR, TranslationData.LOGIN_USERNAME_EMPTY);

                return false;
            }
            
            // The account check runs only when checkAccountExist is true, so otherwise any
            // non-blank email passes.
            if (checkAccountExist)
            {
                var userCheck = await CheckExists(email, true, cancellationToken);
                if (!userCheck)
                {
                    return false;
                }
            }

            return true;
        }

        public async Task<User> doLoginAccount(Account acc, CancellationToken cancellationToken = default)
        {
            // If the user declines the privacy policy, the method returns null and no login is
            // attempted.
            if (!acc.AcceptedPrivacyPolicy)
            {
                var accepted = await (Application.Current as App).GetPrivacyPolicyPrompt().Confirm(acc, cancellationToken);
                if (!accepted)
                {
                    return null;
                }
            }

            // A non-empty PasswordReset forces a modal password change, pre-filled with the
            // password already typed, and skips the organisation login.
            if (!acc.PasswordReset.IsNullOrEmpty())
            {
                ForgetPasswordPage forgetPassword = new ForgetPasswordPage(EmailPhone, null, acc, default(PasswordChangeType), false);
                forgetPassword.OldPasswordText = this.getInputPassword();

                await Navigation.NavigateModalPushPageAsync(forgetPassword);

                var fpToUser = await forgetPassword.Result;

                // The page result is set only for a real user, but a null is still returned to the
                // caller.
                if (null != fpToUser)
                {
                    SetResult(fpToUser);
                }

                return fpToUser;
            }

            // This is the normal path, used when the policy is accepted and no reset is pending.
            return await LoginToOrg(acc, false, null, cancellationToken, null, false);
        }

        private static async Task<bool> doConfirmSMS(string phoneNumber)
        {
            string confirmTitle = TranslationData.LOGIN_INFO_CONFIRM_TITLE;

            // The message is split at its "{0}" placeholder so the phone number can be styled on
            // its own between the two parts. Any missing part becomes empty.
            string[] messageParts = TranslationData.LOGIN_INFO_CONFIRM_MESSAGE.Split(new[] { "{0}" }, StringSplitOptions.None);
            string messageHead = messageParts.FirstOrDefault() ?? string.Empty;
            string messageTail = messageParts.Skip(1).FirstOrDefault() ?? string.Empty;

            var confirmMsg = new FormattedString();
            confirmMsg.Spans.Add(new Span { Text = messageHead + "\n\n", ForegroundColor = Color.Gray, Font = Font.SystemFontOfSize(15) });
            confirmMsg.Spans.Add(new Span { Text = phoneNumber, ForegroundColor = Theme.ColorLoginBackground, Font = Font.SystemFontOfSize(18), FontAttributes = FontAttributes.Bold });
            confirmMsg.Spans.Add(new Span { Text = "\n\n" + messageTail, ForegroundColor = Color.Gray, Font = Font.SystemFontOfSize(13), FontAttributes = FontAttributes.Italic });

            string cancelText = TranslationData.LOGIN_INFO_CONFIRM_NO;
            string okText = TranslationData.LOGIN_INFO_CONFIRM_YES;

            // Returns the user's choice between the yes and no buttons.
            return await Loading.ConfirmAsync(confirmMsg, confirmTitle, okText, cancelText, true, false, false, true, "ic_sms.png");
        }

        private async Task<bool> showPopupCaptcha(string username, Func<Task<SdkCaptcha>> requestOTPNotCapcha, Func<long, string, Task<SdkCaptcha>> requestOTPCapcha)
        {
            try
            {
                // Get base64 image captcha.
                SdkCaptcha result = await requestOTPNotCapcha();

                // With no image, the first request needs no captcha and counts as success.
                if (null == result || result.Base64Image.IsNullOrEmpty())
                {
                    return true;
                }

                // Pass captcha.
                Captcha captchaModel = new Captcha()
                {
                    base64Image = result.Base64Image,
                    base64Voice = result.Base64Voice,
                    key = result.Key,
                    code = result.Code
                };
                
                // Verify captcha.
                string captcha = await VerifyCaptcha(username, captchaModel);
                // An empty code means verification gave no captcha text, so no retry is made.
                if (captcha.IsNullOrEmpty())
                {
                    return false;
                }

                // Request OTP with the verified captcha.
                var resultOtp = await requestOTPCapcha(result.Key, captcha);

                // No further captcha requested.
                return null == resultOtp;
            }
            catch (UnsupportApiException exUnSupport)
            {
                // Both catch blocks report the error to the user and return false rather than
                // rethrowing.
                await Toast.Error(224, TranslationData.ERROR, TranslationData.SERVER_NOT_SUPPORT_PHONE);

                return false;
            }
            catch (System.Exception ex)
            {
                await doExceptionHandled(ex);
                
                return false;
            }
        }
    }
}
