/*
 * Shows a modal single sign-on page for one account: a cancel button stacked above a web view that
 * loads the address passed to the constructor. The address is kept in defaultUrl through
 * SetServerUrl and GetServerUrl. The account name stands in for the typed email or phone. The base
 * class's form hooks for initial setup and enabling the address are overridden to do nothing.
 * Cancel runs CloseCommand, which sets a null result and pops the modal.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Models;
using Plugin.Connectivity;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;

namespace com.cyrodor.Access.UI.Pages
{
    [XamlFilePath("UI/Pages/Authentication/WalletLoginSamlPage.xaml")]
    public class WalletLoginSamlPage : LoginPage
    {
        /// <summary>
        /// Bindable so the cancel button can bind to it; it is one-way and defaults to null until
        /// the constructor sets it.
        /// </summary>
        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(
                nameof(CloseCommand),
                typeof(ICommand),
                typeof(WalletLoginSamlPage),
                default(ICommand),
                BindingMode.OneWay);

        public ICommand CloseCommand
        {
            get
            {
                return (ICommand)GetValue(CloseCommandProperty);
            }
            set
            {
                SetValue(CloseCommandProperty, value);
            }
        }

        /// <summary>
        /// The single sign-on page for this account name, at the address the server gave for it.
        /// </summary>
        public WalletLoginSamlPage(string userName, string url)
        {
            // Kept so that getInputEmailPhone returns this name in place of a typed entry.
            accountName = userName;
            // This must run before the web view's Source is set below, since Source is read back
            // through GetServerUrl.
            SetServerUrl(url);

            // The browser of the sign-on: it opens the address above, and the identity provider's
            // answer comes back through the callbacks of LoginPage (SAML and OAuth).
            CloseCommand = new Command(closePage);
            var webview = new CyroDor.UI.Controls.CyrodorSamlWebview
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            webview.AddLocalCallback(LoginCallback);
            webview.AddOAuthCallback(OAuthCallback);
            webview.Source = GetServerUrl();
            var closeButton = new Button
            {
                Text = TranslationData.CANCEL,
                HorizontalOptions = LayoutOptions.End
            };
            // The binding's source is this page, so the button runs whatever CloseCommand holds,
            // which is the closePage command set above.
            closeButton.SetBinding(Button.CommandProperty, new Binding(nameof(CloseCommand), source: this));
            Content = new StackLayout
            {
                Children = { closeButton, webview }
            };
        }

        /// <summary>
        /// Does nothing, because the constructor already builds the whole content.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
        }

        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        public override void SetServerUrl(string url)
        {
            defaultUrl = url;
        }

        /// <summary>
        /// Does nothing, because the address is fixed by the constructor.
        /// </summary>
        protected override void SetEnableServerUrl(bool enable) { }


        protected override string getInputEmailPhone()
        {
            return accountName;
        }

        /// <summary>
        /// Always false, so the account name is never handled as a phone number.
        /// </summary>
        protected override bool isInputtingPhone()
        {
            return false;
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // Set before the base call so the navigation bar is built for a non-root detail page.
            customNavigationPage.IsDetailsRootPage = false;
            base.InitializeNavigationBar(page, customNavigationPage);
        }

        /// <summary>
        /// Returns the configured id when it is non-empty, otherwise the type name
        /// "WalletLoginSamlPage".
        /// </summary>
        public string GetId()
        {
            string customId = CyrodorServerConfig.Instance.CommonConstant.IdForAccountPage;
            if (!string.IsNullOrEmpty(customId))
            {
                return customId;
            }
            return GetType().Name;
        }

        private async void closePage(object model)
        {
            // The null result is set before the modal is popped.
            SetResult(null);
            await Navigation.PopModalAsync();
        }
    }
}
