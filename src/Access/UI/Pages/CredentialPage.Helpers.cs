using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the sign-in page that its pieces SignIn, TwoFactor, LoginChecks and
    /// WalletAuth use and none of them declares.
    /// </summary>
    public partial class CredentialPage
    {
        // Which one-time code request failed: the one to an e-mail or the one to a phone.
        protected enum RequestFailedType
        {
            EmailRequestFailed,
            PhoneRequestFailed
        }

        /// <summary>
        /// Puts the focus on the element (the empty field of a submit).
        /// </summary>
        protected void FocusIfCanOrDo(VisualElement element)
        {
            element?.Focus();
        }

        /// <summary>
        /// Signs in with the account the page built and gives the signed-in user as the page's
        /// result.
        /// </summary>
        protected async Task DoLogin(Account account)
        {
            var user = await doLogin(() => Task.FromResult(account));
            this.setResult(user);
        }

        /// <summary>
        /// Asks the server address whether it is a server of this app.
        /// </summary>
        protected Task<bool> isValidServer(string url)
        {
            return Task.Run(() => getOrgGenericOAuthMgr().ValidateURL(url.Trim().ToLower()));
        }

        /// <summary>
        /// The user submitted the form: the keyboard goes away.
        /// </summary>
        protected void UserActionTaken()
        {
            iEmailPhoneEntry?.Unfocus();
            PasswordEntry?.Unfocus();
        }

        /// <summary>
        /// Tells the user that the one-time code could not be sent.
        /// </summary>
        protected Task DisplayRequestFailedMessage(RequestFailedType type)
        {
            var description = type == RequestFailedType.PhoneRequestFailed ? TranslationData.LOGIN_PHONE_INVALID : TranslationData.REQUEST_SENT_ERROR;
            return Toast.Error(242, TranslationData.ERROR, description, true, true, 2, "");
        }

        /// <summary>
        /// Opens the failure page of the given kinds that fits the server's answer: no
        /// connection, an unknown user (404) or a refused password (401, 403). Any other failure
        /// goes to the page's exception handling.
        /// </summary>
        protected async Task NavigateToErrorPage(WebException exception, IList<Type> errorPages)
        {
            Type pageType = null;
            var statusCode = (exception.Response as HttpWebResponse)?.StatusCode;
            if (exception.Status == WebExceptionStatus.ConnectFailure || exception.Status == WebExceptionStatus.NameResolutionFailure || exception.Status == WebExceptionStatus.Timeout)
            {
                pageType = typeof(NoInternetExceptionPage);
            }
            else if (statusCode == HttpStatusCode.NotFound)
            {
                pageType = typeof(CreateUserExceptionPage);
            }
            else if (statusCode == HttpStatusCode.Unauthorized || statusCode == HttpStatusCode.Forbidden)
            {
                pageType = typeof(ForgotPasswordExceptionPage);
            }
            if (pageType != null && errorPages.Contains(pageType))
            {
                await Navigation.NavigateModalPushPageAsync((Page)Activator.CreateInstance(pageType));
            }
            else
            {
                await doExceptionHandled(exception);
            }
        }
    }

    public static class CredentialPageExtensions
    {
        /// <summary>
        /// True when there is no list or it holds no organisation.
        /// </summary>
        public static bool IsNullOrEmpty(this IList<Company> companies)
        {
            return companies == null || companies.Count == 0;
        }

        /// <summary>
        /// Takes the focus off the view, so it moves on to the next field.
        /// </summary>
        public static Task MoveFocus(this View view)
        {
            view?.Unfocus();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs the check; the loading indicator is hidden once it is done, passed or not.
        /// </summary>
        public static async Task<bool> AutoHideWhenProcessing(this Task<bool> processing)
        {
            try
            {
                return await processing;
            }
            finally
            {
                await Loading.Hide();
            }
        }

        /// <summary>
        /// The number in international form when the text is a phone number of the region, else
        /// the text as it stands.
        /// </summary>
        public static string FormatIfPhoneNumber(this string text, string region)
        {
            if (!Cyteno.Core.Extensions.StringExtension.IsPhoneNumber(text, region))
            {
                return text;
            }
            var phoneUtil = PhoneNumbers.PhoneNumberUtil.GetInstance();
            return phoneUtil.Format(phoneUtil.Parse(text, region), PhoneNumbers.PhoneNumberFormat.INTERNATIONAL);
        }
    }
}
