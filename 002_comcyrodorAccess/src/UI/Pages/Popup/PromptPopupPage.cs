using System;
using com.cyrodor.Access.TranslatorUtils;
using Draritia.Core.UI.Controls;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Button = Draritia.Core.UI.Controls.Button;

namespace com.cyrodor.Access.UI.Pages.Popup
{
    /// <summary>
    /// Dismissing the prompt gives an empty string rather than null.
    /// </summary>
    public class PromptPopupPage : ResultPopupPage<string>
    {
        public PromptPopupPage(string message, string title = null, string okText = null, string cancelText = null)
            : base(null)
        {
            BACKGROUND_COLOR = Color.WhiteSmoke;
            EDITOR_BORDER_COLOR = Color.FromHex("C0C0C0");
            EDITOR_BORDER_WIDTH = 1d;
            EDITOR_BORDER_CORNER_RADIUS = PADDING;
            Initialize(message, title, okText, cancelText);
        }

        /// <summary>
        /// The empty result is set before the base class handles the tap, so anyone awaiting Result
        /// is completed when the popup closes from outside.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            if (CloseWhenBackgroundIsClicked)
                SetResult(string.Empty);
            return base.OnBackgroundClicked();
        }

        Button CreateButton(string id, string text, Action<object> action)
        {
            // The handler is built async but awaits nothing, so the action runs synchronously when
            // the button is clicked.
            EventHandler ok = Events.Bound(async (sender, e) =>
            {
                if (action != null)
                    action(sender);
            }, this);
            Button btn = new Button { StyleId = id, Text = text };
            btn.Clicked += ok;
            btn.BackgroundColor = Color.Transparent;
            btn.HeightRequest = 40;
            return btn;
        }
    }
}
