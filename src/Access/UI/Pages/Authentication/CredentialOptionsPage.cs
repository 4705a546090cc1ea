/*
 * A login page variant opened for a known username. It hides the email or phone entry and shows
 * the password section straight away. It sets up its navigation bar with a back button, an empty
 * back title and a flat WhiteSmoke gradient. When popped, it first notifies the pushing page, if
 * that page is a LoginPage, and then runs the base pop handling.
 */
using Xamarin.Forms;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Rg.Plugins.Popup.Pages;
using Cyteno.Core.Extensions;
using Draritia.Core.UI.Controls;
using com.cyrodor.Access.UI.Controls;
using Rg.Plugins.Popup.Services;
using Draritia.Core.UI.Utils;
using com.cyrodor.Access.Models;
using System.Collections.Immutable;

namespace com.cyrodor.Access.UI.Pages.Authentication
{
    public class CredentialOptionsPage : LoginPage, IPageIdentifier, INavigationBar
    {
        public CredentialOptionsPage(string username) : base(username,
            null, true, false)
        {
            // The entry is hidden and the password section shown only when the base page has
            // created the entry.
            if (iEmailPhoneEntry != null)
            {
                iEmailPhoneEntry.IsVisible = false;
                ShowPasswordSection();
            }
        }

        /// <summary>
        /// The id is the runtime class name, so a subclass reports its own name.
        /// </summary>
        public string GetId() => GetType().Name;

        public void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            customNavigationPage.IsDetailsRootPage = false;
            NavigationPage.SetHasBackButton(customNavigationPage, true);
            global::Draritia.Core.UI.Pages.NavigationPage.SetBarBackgroundGradientColors(customNavigationPage, new Color[] { Color.WhiteSmoke, Color.WhiteSmoke });
            NavigationPage.SetBackButtonTitle(customNavigationPage, string.Empty);
        }

        protected override void doOnPopped()
        {
            // The pushing page is notified before base.doOnPopped runs, and only when it is a
            // LoginPage.
            if (PushFromPage is LoginPage)
            {
                (PushFromPage as LoginPage).BackFromPassword();
            }
            base.doOnPopped();
        }
    }
}
