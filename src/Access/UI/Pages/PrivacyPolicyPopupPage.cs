/*
 * Shows a privacy-policy notice, built on CyrodorPopupPage, that tells the user when the policy
 * changed and offers View and Accept buttons. The constructor keeps the policy version taken from
 * the PrivacyStatus. View only closes the popup. Accept starts recording that version account by
 * account through AccountManager, resets the configuration's privacy-policy timeout, and closes
 * the popup.
 */
using Draritia.Core.UI.Controls;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public class PrivacyPolicyPopupPage : CyrodorPopupPage
    {
        public PrivacyPolicyPopupPage(Models.PrivacyStatus status)
        {
            this.privacyVersion = status.PrivacyVersion;

            string title = TranslationData.PRIVACY_POLICY_LEGAL_NOTICE;
            // UpdatedTime goes through DateTimes.FromJavaTicks and is shown in local time as the
            // full month name, a two-digit day and a four-digit year, filling the placeholder in
            // the translated description.
            System.DateTime utc = Cyteno.Core.Extensions.DateTimes.FromJavaTicks(status.UpdatedTime);
            var updatedDate = utc.ToLocalTime().ToString("MMMM dd yyyy");
            string desc = string.Format(TranslationData.PRIVACY_POLICY_CHANGE_DECRIPTION, updatedDate);

            PopupAction[] actions = new PopupAction[] {
                                                new PopupAction(TranslationData.VIEW, async () => { await PopupNavigation.Instance.PopAsync(false); }),
                                                new PopupAction(TranslationData.ACCEPT, AcceptAndClose)
                                                };

            // A non-null callback makes CreateMainView add the header close button; the callback
            // passed here has an empty body.
            this.Content = this.CreateMainView(title, desc, actions, () => { });
            // Taps on the background are set not to dismiss this popup.
            this.CloseWhenBackgroundIsClicked = false;
            // Set after CreateMainView, because that call is what creates iLogo.
            this.iLogo.Source = ImageSource.FromFile("privacy.png");
        }

        const int PRIVACY_HEIGHT = 200;
        const int PRIVACY_PADDING_TOP = 20;
        const int CLOSE_BUTTON_SIZE = 20;
        const int PADDING = 10;
        const int ICON_SIZE = 30;
        const int BUTTON_HEIGHT = 40;

        private string privacyVersion;

        private async Task AcceptPolicy()
        {
            IEnumerator<KeyValuePair<long, Models.Account>> enumerator = AccountManager.GetInstance().Accounts.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Accounts are handled one at a time in enumeration order; the first false result
                // stops the loop, so later accounts are not sent the acceptance.
                bool isPolicyAccepted = await AccountManager.GetInstance().AcceptPrivacyPolicyVersion(this.privacyVersion, enumerator.Current.Value);
                if (!isPolicyAccepted)
                {
                    break;
                }
            }
        }

        private async void AcceptAndClose()
        {
            // Forget starts AcceptPolicy without awaiting it, so the timeout reset and the pop
            // happen straight away and do not wait for the acceptance calls.
            this.AcceptPolicy().Forget();
            Models.Configuration.Get().ResetPrivacyPolicyTimeout();
            Device.BeginInvokeOnMainThread(async () => { await PopupNavigation.Instance.PopAsync(false); });


        }

    }
}
