using Draritia.Core.UI.Controls;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Image = Draritia.Core.UI.Controls.Image;
using Label = Draritia.Core.UI.Controls.Label;
using com.cyrodor.Access.Utils;
using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public struct PopupAction
    {
        public string text { get; set; }
        public Action action { get; set; }
        public double textSize { get; set; }

        /// <summary>
        /// double.MinValue marks "no size given"; CreateButton only applies sizes above zero, so
        /// the default font size is kept.
        /// </summary>
        public PopupAction(string text, Action action, double textSize = double.MinValue)
        {
            this.text = text;
            this.action = action;
            this.textSize = textSize;
        }
        
    }

    public partial class CyrodorPopupPage : BasePopupPage
    {
        const int DESCRIPTION_MINIMUM_HEIGHT = 150;
        const int POPUP_PADDING_TOP = 20;
        const int PADDING = 10;
        const int ICON_SIZE = 30;
        const int BUTTON_HEIGHT = 40;
        const int MAX_BUTTON_WIDTH = 100;
        const int MAX_DESCRIPTION_LINES = 7;

        protected Image iLogo;
        private Label iTitleLabel;
        private Label iDescription;

        public bool CloseWhenUnActive { get; set; }

        protected CyrodorPopupPage() { }

        public CyrodorPopupPage(string title, FormattedString descFormatted, PopupAction[] actions)
        {
            // The description starts empty and is then replaced by the formatted text, which needs
            // iDescription set by CreateMainView first.
            this.Content = this.CreateMainView(title, string.Empty, actions, null);
            ((Label)this.iDescription).FormattedText = descFormatted;
        }

        public CyrodorPopupPage(string title, string message, PopupAction[] actions)
        {
            this.Content = this.CreateMainView(title, message, actions, null);
        }

        public void UnActive()
        {
            // Only popups that opted in are closed when the page goes inactive; others stay open.
            if (this.CloseWhenUnActive)
            {
                Helpers.MainHelpers.PopPageOnUiThread(async () => { await PopupNavigation.Instance.PopAsync(false); });
            }
        }

        public void SetTitleColor(Color color)
        {
            // iTitleLabel may still be null if no main view was built, as with the parameterless
            // constructor.
            if (iTitleLabel != null)
            {
                iTitleLabel.TextColor = color;
            }
        }

        private View CreateButton(string id, string text, Action<object> action, double textSize = double.MinValue)
        {
            EventHandler handler = Events.Bound(async (object sender, EventArgs e) =>
            {
                // A null action leaves the button tappable but doing nothing.
                if (action != null)
                {
                    action(sender);
                }
            });

            // The cast yields null if CreatePopupButton returns another type, and the next lines
            // would then throw.
            DefaultButton button = Utils.UtilsHelper.CreatePopupButton(id, text, handler) as DefaultButton;
            if (textSize > 0)
            {
                button.FontSize = textSize;
            }
            button.HeightRequest = BUTTON_HEIGHT;
            return button;
        }

    }
}
