/*
 * Base for popup pages that builds an image-only close button for subclasses; it is not added to
 * any layout or given a click handler here.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;

namespace com.cyrodor.Access.UI.Pages
{
    public class BasePopupPage : PopupPage
    {
        protected const int CLOSE_BUTTON_SIZE = 20;
        protected Draritia.Core.UI.Controls.Button CloseButton;

        public BasePopupPage()
        {
            CloseButton = Draritia.Core.UI.Utils.UI.Button("st.popup.close", string.Empty);
            CloseButton.WidthRequest = CLOSE_BUTTON_SIZE;
            CloseButton.HeightRequest = CLOSE_BUTTON_SIZE;
            CloseButton.BackgroundColor = Color.Transparent;
            CloseButton.Image = (FileImageSource)ImageSource.FromFile("close.png");
            // Cleared after the image is set so only the icon shows.
            CloseButton.Text = string.Empty;
        }
    }
}
