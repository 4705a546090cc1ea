/*
 * Shows a privacy policy on an agreement page and records the user's acceptance on the given
 * account. When the page appears, it fetches the policy for the account, decodes its base64 body
 * as UTF-8 HTML, loads it into the web view and keeps its version. Accepting first checks
 * connectivity, then runs the acceptance call under a loading text. On success it resets the
 * configuration's privacy timeout, marks the account and stores the version. Declining, or a call
 * that reports failure, shows an error and sets a false result.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class PrivacyPolicyPage : AgreementPage
    {
        public PrivacyPolicyPage(Models.Account account) : base()
        {
            iTitle.IsVisible = false;
            iHighlightNote.Text = TranslationData.PRIVACY_POLICY_HIGHLIGHT_NOTE;
            iCancelBtn.IsVisible = false;
            iAccount = account;
        }

        public override async Task HandleAccept(bool accept)
        {
            if (accept)
            {
                bool Con = await App.RunWithLoadingText(App.CheckInternet(), TranslationData.ACCEPT);
                if (!Con)
                {
                    await UI.Utils.Toast.Error(403, TranslationData.ERROR, TranslationData.ERROR_NO_INTERNET);
                    return;
                }
                // The result of AcceptPolicy overwrites this initial value unless an exception
                // returns early.
                bool completed = true;
                try
                {
                    completed = await App.RunWithLoadingText(AcceptPolicy(), TranslationData.ACCEPT);
                }
                catch (Exception ex)
                {
                    // Returns without calling SetResult, just as the no-internet branch does.
                    UtilsHelper.NetworkAndServerExceptHandle(ex);
                    return;
                }
                if (completed)
                {
                    Models.Configuration.Get().ResetPrivacyPolicyTimeout();
                    iAccount.AcceptedPrivacyPolicy = true;
                    // iPrivacyVersion is set in doAppearing, so this stores the version that was
                    // loaded for display.
                    iAccount.PrivacyVersion = iPrivacyVersion;
                    SetResult(true);
                }
                else
                {
                    await UI.Utils.Toast.Error(538, TranslationData.ERROR, TranslationData.ERROR_LOGIN_HAS_NOT_ACCEPT_PRIVACY_POLICY);
                    SetResult(false);
                }
            }
            else
            {
                await UI.Utils.Toast.Error(538, TranslationData.ERROR, TranslationData.ERROR_LOGIN_HAS_NOT_ACCEPT_PRIVACY_POLICY);
                SetResult(false);
            }
        }

        protected override async Task doAppearing()
        {
            await base.doAppearing();
            var privacyPolicy = await AccountManager.GetInstance().RetrievePrivacyPolicy(iAccount);
            await Loading.Hide();
            // A null policy leaves the web view empty and iPrivacyVersion unchanged, though the
            // loading indicator is still hidden.
            if (privacyPolicy == null)
            {
                return;
            }
            HtmlWebViewSource Source = new HtmlWebViewSource();
            byte[] BodyBinBytes = privacyPolicy.PrivacyDetail.Base64Bytes();
            string Body = System.Text.Encoding.UTF8.GetString(BodyBinBytes);
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    // Only iOS gets the header string prepended to the HTML; other platforms use
                    // the decoded body as is.
                    Body = SCALE_HEAADER_STRING + Body;
                    break;
            }
            Source.Html = Body;
            iWebView.Source = Source;
            iPrivacyVersion = privacyPolicy.PrivacyVersion;
        }
    }
}
