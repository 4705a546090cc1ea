using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    // The pages the sign-in page opens on a failure (CredentialPage.SignIn): plain pages in code.

    /// <summary>
    /// Tells the user that the server needs a newer app; the button opens the store page.
    /// </summary>
    public class RequireUpdatePage : Xamarin.Forms.ContentPage
    {
        private readonly Label iLogLabel;

        // The server's explanation.
        public string Log
        {
            get { return iLogLabel.Text; }
            set { iLogLabel.Text = value; }
        }

        public string PlayStoreLink { get; set; }

        public RequireUpdatePage(string currentBuild)
        {
            iLogLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
            var updateButton = new Button { Text = TranslationData.OK };
            updateButton.Clicked += (s, e) =>
            {
                if (!string.IsNullOrEmpty(PlayStoreLink))
                {
                    Device.OpenUri(new Uri(PlayStoreLink));
                }
            };
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(20),
                Children =
                {
                    new Label { Text = TranslationData.VERSION_TITLE + " " + currentBuild, HorizontalTextAlignment = TextAlignment.Center },
                    iLogLabel,
                    updateButton
                }
            };
        }
    }

    /// <summary>
    /// Sends a new one-time code to the e-mail or phone of the sign-in; closes once sent.
    /// </summary>
    public class ResendOTPPage : Xamarin.Forms.ContentPage
    {
        public ResendOTPPage(string emailPhone)
        {
            var sendButton = new Button { Text = TranslationData.LOGIN_FORGOT_PASSWORD_BUTTON };
            sendButton.Clicked += async (s, e) =>
            {
                sendButton.IsEnabled = false;
                bool sent = false;
                try
                {
                    sent = await global::Platform.ManagerRegistry.Authentication.RequestOTP(emailPhone, -1, null, CancellationToken.None);
                }
                catch (Exception ex)
                {
                    Cyteno.Core.Services.Log.Error(nameof(ResendOTPPage), ex.Message);
                }
                if (sent)
                {
                    await Toast.Success(TranslationData.SUCCESS, TranslationData.REQUEST_SENT_SUCCESS, null);
                    await Navigation.PopModalAsync();
                }
                else
                {
                    await Toast.Error(242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR, true, true, 2, "");
                    sendButton.IsEnabled = true;
                }
            };
            var cancelButton = new Button { Text = TranslationData.CANCEL };
            cancelButton.Clicked += async (s, e) => await Navigation.PopModalAsync();
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(20),
                Children =
                {
                    new Label { Text = emailPhone, HorizontalTextAlignment = TextAlignment.Center },
                    sendButton,
                    cancelButton
                }
            };
        }
    }

    /// <summary>
    /// A failure page: its message and a button that closes it.
    /// </summary>
    public abstract class CredentialExceptionPage : Xamarin.Forms.ContentPage
    {
        protected CredentialExceptionPage(string message)
        {
            var closeButton = new Button { Text = TranslationData.OK };
            closeButton.Clicked += async (s, e) => await Navigation.PopModalAsync();
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(20),
                Children =
                {
                    new Label { Text = message, HorizontalTextAlignment = TextAlignment.Center },
                    closeButton
                }
            };
        }
    }

    /// <summary>
    /// The server refused the password.
    /// </summary>
    public class ForgotPasswordExceptionPage : CredentialExceptionPage
    {
        public ForgotPasswordExceptionPage() : base(TranslationData.LOGIN_FORGOT_PASSWORD_BUTTON) { }
    }

    /// <summary>
    /// The server knows no such user.
    /// </summary>
    public class CreateUserExceptionPage : CredentialExceptionPage
    {
        public CreateUserExceptionPage() : base(TranslationData.ERROR_USER_NOT_FOUND) { }
    }

    /// <summary>
    /// The server could not be reached.
    /// </summary>
    public class NoInternetExceptionPage : CredentialExceptionPage
    {
        public NoInternetExceptionPage() : base(TranslationData.ERROR_NO_INTERNET) { }
    }
}
