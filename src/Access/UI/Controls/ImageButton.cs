/*
 * Builds a tappable menu row from two children of this horizontal layout: a fixed-width icon
 * column on the left and a padded text column that fills the rest. The whole row catches taps.
 * Depending on which constructor is used, a tap runs either a plain event handler or a command
 * that receives the button itself.
 */
using System;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.Access.UI.Utils;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class ImageButton : Xamarin.Forms.StackLayout
    {
        private const int ICON_LENGTH = 60;

        private const int HEIGHT = 50;

        public const string BUTTON = "BUTTON";

        public const string LABEL = "LABEL";

        private const int LEFT_PADDING_TEXT = 10;

        private Label iLabel;

        public Xamarin.Forms.Image Icon { get; private set; }

        public StackLayout IconStack { get; private set; }

        public StackLayout LabelStack { get; private set; }

        /// <summary>
        /// Read-only access to the label created in initialize; it is set once per instance.
        /// </summary>
        public Label TextLabel
        {
            get
            {
                return this.iLabel;
            }
        }

        // Without callbacks
        public ImageButton(string styleID, string imageSource = null, string text = null) : base()
        {
            this.initialize(styleID, imageSource, text);
        }

        public ImageButton(string styleID, string imageSource = null, string text = null, EventHandler handler = null) : base()
        {
            this.initialize(styleID, imageSource, text);

            if (handler != null)
            {
                // The recognizer sits on the outer layout. Both inner stacks are
                // input-transparent, so a tap anywhere on the row reaches it.
                TapGestureRecognizer imageGesture = new TapGestureRecognizer();
                imageGesture.Tapped += handler;
                this.GestureRecognizers.Add(imageGesture);
            }
        }

        public ImageButton(string styleID, string imageSource = null, string text = null, Action<ImageButton> handler = null) : base()
        {
            this.initialize(styleID, imageSource, text);

            if (handler != null)
            {
                TapGestureRecognizer imageGesture = new TapGestureRecognizer();
                // Wrapping the action in a Command whose CommandParameter is this passes the
                // tapped ImageButton to the action, so one action can serve several buttons.
                imageGesture.Command = new Command<ImageButton>(handler);
                imageGesture.CommandParameter = this;
                this.GestureRecognizers.Add(imageGesture);
            }
        }

        private void initialize(string styleID, string imageSource = null, string text = null)
        {
            this.Orientation = StackOrientation.Horizontal;
            this.Spacing = 0;
            // The child parts get style ids built from this id plus the BUTTON or LABEL suffix.
            // For example, "menu" gives "menuBUTTON" and "menuLABEL".
            this.StyleId = styleID;
            // Row height is fixed at 50. The icon column is 60 wide, and the label takes the
            // remaining width.
            this.HeightRequest = HEIGHT;

            // Icon Section
            this.Icon = Draritia.Core.UI.Utils.UI.Image(
                styleID + BUTTON,
                imageSource,
                Aspect.AspectFit,
                style: "Icon.Img.Button"
            );

            StackLayout icon = new StackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                InputTransparent = true,
                WidthRequest = ICON_LENGTH,
            };
            icon.Children.Add(this.Icon);
            icon.BackgroundColor = com.cyrodor.Access.UI.Themes.Theme.ColorMenuItemBackground;
            this.IconStack = icon;

            // Label button
            this.iLabel = Draritia.Core.UI.Utils.UI.Label(
                styleID + LABEL,
                text,
                style: "Label.Img.Button"
            );

            // A left padding of 10 separates the text from the icon column, because Spacing is 0.
            var lbs = new StackLayout()
            {
                Padding = new Thickness(LEFT_PADDING_TEXT, 0, 0, 0),
                InputTransparent = true,
            };
            lbs.Children.Add(this.iLabel);
            lbs.VerticalOptions = LayoutOptions.FillAndExpand;
            lbs.HorizontalOptions = LayoutOptions.FillAndExpand;
            lbs.BackgroundColor = com.cyrodor.Access.UI.Themes.Theme.ColorMenuItemTextBackground;

            this.LabelStack = lbs;

            this.Children.Add(this.IconStack);
            this.Children.Add(this.LabelStack);
        }
    }
}
