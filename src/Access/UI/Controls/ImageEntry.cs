/*
 * Text entry with an optional tappable icon overlaid at its right edge. The icon exists only when
 * a tap handler and at least one image source are given. ValidateNextIcon then runs the caller's
 * ValidateText on the current text, which swaps the icon between its disabled and enabled images
 * and detaches or reattaches the tap handler. Disabled turns the entry off and detaches the
 * handler. A RelativeLayout positions the icon from the entry's measured bounds.
 */
using System;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.Access.UI.Utils;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class ImageEntry : Xamarin.Forms.StackLayout
    {
        public const string ENTRY = "ENTRY";

        public const string IMAGE = "IMAGE";

        private const int ICON_SIZE = 35;

        private readonly FFImageLoading.Forms.CachedImage icon;

        public Draritia.Core.UI.Controls.Entry TextEntry { get; }

        private EventHandler iTap;

        /// <summary>
        /// Records that ValidateNextIcon detached the tap handler, so a later valid result
        /// reattaches it exactly once instead of adding it again on every call.
        /// </summary>
        private bool IsDisabledIcon;
        private readonly string ImageSource;
        private readonly string EnableImageSource;
        private TapGestureRecognizer iTapGesture;

        public bool Disabled
        {
            set
            {
                // Setting true disables the entry and detaches the tap handler; setting false
                // changes nothing.
                if (value)
                {
                    this.TextEntry.IsEnabled = false;
                    if (this.icon != null)
                    {
                        this.icon.Source = "";

                        if (this.iTap != null && this.iTapGesture != null)
                        {
                            this.iTapGesture.Tapped -= iTap;
                        }
                    }
                }
            }
        }

        public Func<string, bool> ValidateText { get; set; }

        public ImageEntry(string styleID, string imageSource, string placeHolderKey = null, string defaultText = null, EventHandler btnTapped = null, string enableImageSource = "", bool forServerUrl = false) : base()
        {
            // Spacing differs by platform: 7 on iOS and 0 elsewhere. The entry height below
            // likewise uses 45 on iOS and 40 elsewhere.
            this.Spacing = Device.OS == TargetPlatform.iOS ? 7 : 0;
            this.StyleId = styleID;
            this.ImageSource = imageSource;
            this.EnableImageSource = enableImageSource;

            // The icon needs a handler plus either source. For example, a source with no handler
            // builds no icon, and icon, iTap and iTapGesture all stay null.
            bool hasIcon = (!string.IsNullOrEmpty(imageSource) || !string.IsNullOrEmpty(enableImageSource)) && btnTapped != null;

            if (hasIcon)
            {
                this.icon = new FFImageLoading.Forms.CachedImage()
                {
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start,
                    HeightRequest = ICON_SIZE,
                    Aspect = Aspect.AspectFit,
                    Source = imageSource
                };

                // The tap handler is built and attached here; ValidateNextIcon detaches it while
                // the text is invalid and reattaches it once the text is valid.
                this.iTap = (sender, e) => btnTapped?.Invoke(sender, e);
                this.iTapGesture = new TapGestureRecognizer();
                this.iTapGesture.Tapped += this.iTap;

                this.icon.GestureRecognizers.Add(this.iTapGesture);
            }

            // Entry layout
            var entryLayout = new StackLayout();
            entryLayout.HorizontalOptions = LayoutOptions.FillAndExpand;

            // Entry element
            this.TextEntry = Draritia.Core.UI.Utils.UI.Entry<Draritia.Core.UI.Controls.Entry>(
                style: "Entry.Image.Entry",
                placeHolderTranslateKey: placeHolderKey,
                text: defaultText,
                id: styleID + ENTRY);

            if (hasIcon)
            {
                this.TextEntry.TextChanged += (sender, e) =>
                {
                };
            }

            entryLayout.Children.Add(this.TextEntry);

            // RelativeLayout
            var rLayout = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            rLayout.Children.Add(
                entryLayout,
                xConstraint: Constraint.RelativeToParent((layoutsuper) => 0),
                yConstraint: Constraint.RelativeToParent((layoutsuper) => 0),
                widthConstraint: Constraint.RelativeToParent((layoutsuper) => layoutsuper.Width),
                heightConstraint: Constraint.RelativeToParent((layoutsuper) => Device.OS == TargetPlatform.iOS ? 45 : 40)
            );

            if (hasIcon)
            {
                // The icon's left edge is the entry's right edge minus the icon size of 35 and a
                // margin of 5: with X 0 and width 300, it starts at 260 and ends at 295. The top
                // offset centers it vertically: with Android's height of 40, (40 - 35) / 2 = 2.5.
                rLayout.Children.Add(
                    this.icon,
                    xConstraint: Constraint.RelativeToView(entryLayout, (relativeLayoutInfo, entryLayoutInfo) => entryLayoutInfo.X + entryLayoutInfo.Width - ICON_SIZE - 5),
                    yConstraint: Constraint.RelativeToView(entryLayout, (relativeLayoutInfo, entryLayoutInfo) => entryLayoutInfo.Y + (entryLayoutInfo.Height - ICON_SIZE) / 2)
                );
            }

            this.Children.Add(rLayout);
        }

        public void ValidateNextIcon()
        {
            if (this.ValidateText == null)
                return;

            if (string.IsNullOrEmpty(this.ImageSource) && string.IsNullOrEmpty(this.EnableImageSource))
                return;

            // When no icon was built, iTap is null, so this return also keeps the icon accesses
            // below from touching a null image.
            if (this.iTap == null || this.iTapGesture == null)
                return;

            // Invalid text shows ImageSource and detaches the handler. Removing a handler that is
            // already detached has no effect, so repeated invalid calls are harmless.
            if(!this.ValidateText(this.TextEntry.Text))
            {
                this.icon.Source = this.ImageSource;

                this.iTapGesture.Tapped -= this.iTap;
                this.IsDisabledIcon = true;
            }
            else
            {
                this.icon.Source = this.EnableImageSource;

                if (this.IsDisabledIcon)
                {
                    this.iTapGesture.Tapped += this.iTap;
                    this.IsDisabledIcon = false;
                }
            }
        }

        public void HideIcon()
        {
            this.icon.IsVisible = false;
        }
    }
}
