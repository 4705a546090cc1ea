using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// A web page shown modally with its title and a close button (used by CyroDor AboutPage,
    /// which opens the privacy policy in it).
    /// </summary>
    public class PrivacyWebPage : Xamarin.Forms.ContentPage
    {
        public PrivacyWebPage(string url, string title)
        {
            Title = title;

            var close = new Button { Text = TranslatorUtils.Resources.TranslationData.CLOSE };
            close.Clicked += async (sender, e) => await Navigation.PopModalAsync(true);

            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = title, FontAttributes = FontAttributes.Bold },
                    new WebView { Source = new UrlWebViewSource { Url = url }, VerticalOptions = LayoutOptions.FillAndExpand },
                    close
                }
            };
        }
    }
}
