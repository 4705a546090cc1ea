using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// A notice of the sign-in: its title, its message and one button that closes it (used by
    /// CredentialPage.onLogin's account-locked notice).
    /// </summary>
    public class PopupLogin : BasePopupPage
    {
        public PopupLogin(string title, string message, string buttonText)
        {
            var closeButton = new Xamarin.Forms.Button { Text = buttonText, HorizontalOptions = LayoutOptions.End };
            closeButton.Clicked += async (sender, e) => await PopupNavigation.Instance.RemovePageAsync(this);

            Content = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 10,
                Margin = new Thickness(30),
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout
                {
                    Spacing = 10,
                    Children =
                    {
                        new Xamarin.Forms.Label { Text = title, FontAttributes = FontAttributes.Bold },
                        new Xamarin.Forms.Label { Text = message },
                        closeButton
                    }
                }
            };
        }
    }
}
