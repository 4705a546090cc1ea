/*
 * Shows a popup that asks the user for free text and completes the inherited result with the
 * answer. The constructor sets the colour and border values, then Initialize builds the layout
 * from them. Each button handler sets the result first and then removes the page from the popup
 * stack. Cancel and a closing background tap both give an empty string, so the result alone cannot
 * tell them apart from an OK on an empty editor.
 */
using System;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Draritia.Core.UI.Controls;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Button = Draritia.Core.UI.Controls.Button;

namespace com.cyrodor.Access.UI.Pages.Popup
{
    public class PromptPopupPage : ResultPopupPage<string>
    {
        private const double PADDING = 10;
        private Color BACKGROUND_COLOR;
        private Color EDITOR_BORDER_COLOR;
        private double EDITOR_BORDER_WIDTH;
        private double EDITOR_BORDER_CORNER_RADIUS;
        private Xamarin.Forms.Editor iEditor;

        public PromptPopupPage(string message, string title = null, string okText = null, string cancelText = null)
            : base(null)
        {
            BACKGROUND_COLOR = Color.WhiteSmoke;
            EDITOR_BORDER_COLOR = Color.FromHex("C0C0C0");
            EDITOR_BORDER_WIDTH = 1d;
            // The editor's corners share the layout padding value, so the radius is 10.
            EDITOR_BORDER_CORNER_RADIUS = PADDING;
            // This has to run after the assignments above, because Initialize reads the border
            // values. If it ran earlier, the frame would get zero width and radius and a default
            // colour.
            Initialize(message, title, okText, cancelText);
        }

        /// <summary>
        /// Title, message, a bordered editor and the cancel and OK buttons. The texts are shown as
        /// given; OK gives the editor's text, cancel an empty string, and both close the popup.
        /// </summary>
        private void Initialize(string message, string title, string okText, string cancelText)
        {
            // A label with null or empty text is hidden, so it takes no space or spacing in the
            // body stack.
            var titleLabel = new Xamarin.Forms.Label { Text = title, FontAttributes = FontAttributes.Bold, IsVisible = !string.IsNullOrEmpty(title) };
            var messageLabel = new Xamarin.Forms.Label { Text = message, IsVisible = !string.IsNullOrEmpty(message) };
            iEditor = new Xamarin.Forms.Editor { HeightRequest = 80 };
            // The frame's padding equals the border width, so the editor sits inside a one-unit
            // rounded outline.
            var editorBorder = new Frame
            {
                Content = iEditor,
                BorderColor = EDITOR_BORDER_COLOR,
                CornerRadius = (float)EDITOR_BORDER_CORNER_RADIUS,
                Padding = EDITOR_BORDER_WIDTH,
                HasShadow = false
            };

            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End };
            // A null text falls back to the translated default, but an empty string is kept and
            // gives a blank button.
            buttons.Children.Add(CreateButton("prompt.cancel", cancelText ?? TranslationData.CANCEL, async sender =>
            {
                SetResult(string.Empty);
                await PopupNavigation.Instance.RemovePageAsync(this);
            }));
            buttons.Children.Add(CreateButton("prompt.ok", okText ?? TranslationData.OK, async sender =>
            {
                // A null editor text becomes an empty string, so OK never yields null.
                SetResult(iEditor.Text ?? string.Empty);
                await PopupNavigation.Instance.RemovePageAsync(this);
            }));

            var body = new StackLayout { Padding = PADDING, Spacing = PADDING };
            body.Children.Add(titleLabel);
            body.Children.Add(messageLabel);
            body.Children.Add(editorBorder);
            body.Children.Add(buttons);
            // The outer card is inset by 2 * 10 = 20 on every side and is centred vertically.
            Content = new Frame
            {
                Content = body,
                BackgroundColor = BACKGROUND_COLOR,
                CornerRadius = (float)PADDING,
                Margin = new Thickness(2 * PADDING),
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// An empty result is set only when the background tap is allowed to close the popup; the
        /// base return value is passed through unchanged.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            if (CloseWhenBackgroundIsClicked)
                SetResult(string.Empty);
            return base.OnBackgroundClicked();
        }

        /// <summary>
        /// The action runs through Events.Bound with this page and receives the button as sender. A
        /// null action leaves the button with no effect.
        /// </summary>
        Button CreateButton(string id, string text, Action<object> action)
        {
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
