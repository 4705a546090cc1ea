/*
 * Builds a modal popup card from a title, a plain or formatted message and an array of PopupAction
 * values, each of which becomes a button in a row at the bottom. Both public constructors go
 * through CreateMainView. It creates the logo, title and description controls and keeps them in
 * fields, so later calls such as the formatted-text constructor, SetTitleColor and subclasses
 * using iLogo can change them. Subclasses use the protected parameterless constructor and call
 * CreateMainView themselves, optionally passing a close callback. UnActive dismisses the popup
 * only when CloseWhenUnActive has been set.
 */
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
    /// <summary>
    /// One popup button: its label, the callback run on tap, and an optional font size.
    /// double.MinValue means keep the button's default size, because CreateButton applies only
    /// sizes above zero.
    /// </summary>
    public struct PopupAction
    {
        public string text { get; set; }
        public Action action { get; set; }
        public double textSize { get; set; }

        public PopupAction(string text, Action action, double textSize = double.MinValue)
        {
            this.text = text;
            this.action = action;
            this.textSize = textSize;
        }

        /// <summary>
        /// An action with an icon, as AccountLoader's invitation popup gives them; the popup's
        /// buttons show their text only, so the icon is not drawn. A null size keeps the default
        /// font size.
        /// </summary>
        public PopupAction(string text, string icon, double? textSize, Action action)
            : this(text, action, textSize ?? double.MinValue)
        {
        }
        
    }

    public partial class CyrodorPopupPage : BasePopupPage
    {
        /// <summary>
        /// Layout sizes shared by the header, description and button row; the frame's outer margin
        /// is twice PADDING, so 20 on every side.
        /// </summary>
        const int DESCRIPTION_MINIMUM_HEIGHT = 150;
        const int POPUP_PADDING_TOP = 20;
        const int PADDING = 10;
        const int ICON_SIZE = 30;
        const int BUTTON_HEIGHT = 40;
        const int MAX_BUTTON_WIDTH = 100;
        /// <summary>
        /// Descriptions longer than seven lines are cut with a trailing ellipsis instead of making
        /// the card taller.
        /// </summary>
        const int MAX_DESCRIPTION_LINES = 7;

        /// <summary>
        /// Assigned only by CreateMainView and null before it runs; protected so subclasses can
        /// change its image source after building the view.
        /// </summary>
        protected Image iLogo;
        private Label iTitleLabel;
        private Label iDescription;

        /// <summary>
        /// Read only by UnActive and false by default, so UnActive does nothing unless a caller
        /// sets it.
        /// </summary>
        public bool CloseWhenUnActive { get; set; }

        /// <summary>
        /// For subclasses, which must assign Content themselves, normally through CreateMainView;
        /// until then the control fields stay null.
        /// </summary>
        protected CyrodorPopupPage() { }

        public CyrodorPopupPage(string title, FormattedString descFormatted, PopupAction[] actions)
        {
            // An empty message goes in first because iDescription exists only once CreateMainView
            // has run, and the next line needs it to set the formatted text.
            this.Content = this.CreateMainView(title, string.Empty, actions, null);
            this.iDescription.FormattedText = descFormatted;
        }

        public CyrodorPopupPage(string title, string message, PopupAction[] actions)
        {
            // No close callback is passed, so the header gets no close button.
            this.Content = this.CreateMainView(title, message, actions, null);
        }

        public void UnActive()
        {
            if (this.CloseWhenUnActive)
            {
                // The pop is queued on the UI thread and removes whatever popup is on top of
                // PopupNavigation's stack, without animation.
                Device.BeginInvokeOnMainThread(async () => { await PopupNavigation.Instance.PopAsync(false); });
            }
        }

        public void SetTitleColor(Color color)
        {
            // The title label is null when a subclass used the protected constructor and never
            // called CreateMainView.
            if (iTitleLabel != null)
            {
                iTitleLabel.TextColor = color;
            }
        }

        /// <summary>
        /// Logo and title on top, the description under them and one button per action in a row
        /// at the bottom; a close callback also puts the close button in the top corner, which
        /// only calls it.
        /// </summary>
        protected View CreateMainView(string title, string message, PopupAction[] actions, Action onClose)
        {
            iLogo = Draritia.Core.UI.Utils.UI.Image("popup.logo", null);
            iLogo.WidthRequest = ICON_SIZE;
            iLogo.HeightRequest = ICON_SIZE;

            iTitleLabel = Draritia.Core.UI.Utils.UI.Label("popup.title", string.Empty);
            iTitleLabel.Text = title;
            iTitleLabel.FontAttributes = FontAttributes.Bold;
            iTitleLabel.VerticalOptions = LayoutOptions.Center;

            // Header row: the logo, then the title, then the optional close button, which
            // EndAndExpand pushes to the right edge.
            var header = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = PADDING };
            header.Children.Add(iLogo);
            header.Children.Add(iTitleLabel);
            if (onClose != null)
            {
                CloseButton.Clicked += (sender, e) => onClose();
                CloseButton.HorizontalOptions = LayoutOptions.EndAndExpand;
                header.Children.Add(CloseButton);
            }

            iDescription = Draritia.Core.UI.Utils.UI.Label("popup.description", string.Empty);
            iDescription.Text = message;
            iDescription.MaxLines = MAX_DESCRIPTION_LINES;
            iDescription.LineBreakMode = LineBreakMode.TailTruncation;
            // Gives the description area a requested floor of 150 units.
            iDescription.MinimumHeightRequest = DESCRIPTION_MINIMUM_HEIGHT;

            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, Spacing = PADDING };
            // A null actions array gives an empty button row. Each button id carries its index, so
            // the second action becomes popup.action.1.
            for (int i = 0; i < (actions?.Length ?? 0); i++)
            {
                // Declared inside the loop body, so each button's lambda captures its own action;
                // a null callback is skipped by ?.Invoke.
                PopupAction popupAction = actions[i];
                View button = CreateButton("popup.action." + i, popupAction.text, sender => popupAction.action?.Invoke(), popupAction.textSize);
                // Every button gets width 100, whatever the length of its text.
                button.WidthRequest = MAX_BUTTON_WIDTH;
                buttons.Children.Add(button);
            }

            // Top padding of 20, against 10 on the other sides, leaves extra room above the
            // header.
            var body = new StackLayout { Padding = new Thickness(PADDING, POPUP_PADDING_TOP, PADDING, PADDING), Spacing = PADDING };
            body.Children.Add(header);
            body.Children.Add(iDescription);
            body.Children.Add(buttons);

            // White rounded card centred vertically; its padding is 0 because the inner body
            // supplies its own.
            return new Frame
            {
                Content = body,
                BackgroundColor = Color.White,
                CornerRadius = PADDING,
                Padding = 0,
                Margin = new Thickness(2 * PADDING),
                VerticalOptions = LayoutOptions.Center
            };
        }

        private View CreateButton(string id, string text, Action<object> action, double textSize = double.MinValue)
        {
            // The wrapped lambda passes the sender on to action and ignores the event arguments.
            EventHandler handler = Events.Bound(async (object sender, EventArgs e) =>
            {
                if (action != null)
                {
                    action(sender);
                }
            });

            DefaultButton button = UtilsHelper.CreatePopupButton(id, text, handler) as DefaultButton;
            // Only positive sizes are applied, so the double.MinValue default, and any zero or
            // negative size, keep the button's own font size.
            if (textSize > 0)
            {
                button.FontSize = textSize;
            }
            // Every action button gets the same fixed height of 40.
            button.HeightRequest = BUTTON_HEIGHT;
            return button;
        }

    }
}
