/*
 * Displays one BuildingAccess record, taken from BindingContext, as a grid cell. The left column
 * holds icons for signal strength, info, the default tick and reader type. The middle columns pair
 * title labels with value labels for card number, domain, last use, effect date and expiry, and a
 * card image fills the right column. Value labels get their data from bindings set at the end of
 * the constructor. The card image is chosen when a hidden label bound to CardURLDisplay gets a new
 * binding context. OnBindingContextChanged refreshes the tick, and tapping the tick passes the
 * bound record to TappedOnCheck.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Themes;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using Draritia.Core.UI.Pages;
using Xamarin.Forms;
using Image = Draritia.Core.UI.Controls.Image;
using UXUtil = com.cyrodor.Access.Utils.UtilsHelper;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls.Converters;
using Label = Draritia.Core.UI.Controls.Label;
using AccessUtilities;

namespace com.cyrodor.Access.UI.Controls
{
    public partial class BuildingAccessView : Grid, IExceptionListener
    {
        /// <summary>
        /// Kept invisible; it only carries CardURLDisplay, and its Text decides which image the
        /// card column shows.
        /// </summary>
        private Label iCardURL;
        private Image iImgCredential;
        private Image iImgCard;
        private Image iIsDefault;

        /// <summary>
        /// Must be assigned before the tick can be tapped, because the tap handler invokes it
        /// without a null check.
        /// </summary>
        public Action<BuildingAccess> TappedOnCheck { get; set; }
        public BuildingAccessView()
        {
            iCardURL = global::Draritia.Core.UI.Utils.UI.Label();
            iCardURL.IsVisible = false;
            // Runs when the hidden label's binding context changes, and picks the card image from
            // the label's bound URL text.
            iCardURL.BindingContextChanged += Events.Bound(async (sender, e) =>
            {
                // With an empty URL the card image is reset to the default for this credential.
                if (!iCardURL.Text.IsNullOrEmpty())
                {
                    // A hard cast here, unlike the soft cast in the empty branch, so a non-empty
                    // URL requires the context to be a BuildingAccess.
                    var buildingAccess = ((BuildingAccess)BindingContext);
                    long userId = buildingAccess.UserID;
                    // Hands the URL and the record's user id, as text and as a number, to the
                    // image helper, and awaits the result off the layout path.
                    var imageSource = await UXUtil.GetImageSource(iCardURL.Text, true, userId.ToString(), userId);
                    // A null result falls back to the record's default card image, so a load that
                    // yields nothing still shows a card.
                    iImgCard.Source = imageSource == null ? UXUtil.GetDefaultCardImage(buildingAccess) : imageSource;
                }
                else
                {
                    var buildingAccess = BindingContext as BuildingAccess;
                    // A null context, or one that is not a BuildingAccess, clears the card image.
                    iImgCard.Source = buildingAccess == null ? null : UXUtil.GetDefaultCardImage(buildingAccess);
                }
            }, this, null, true);

            // Title labels take a translated text and a style name. Value labels start empty and
            // are filled by the bindings further down.
            var lblDomain = global::Draritia.Core.UI.Utils.UI.Label("cc.domain", TranslationData.BUILDING_ACCESS_DOMAIN, "Label.BuildingAccess.Title");
            var lblDomainValue = global::Draritia.Core.UI.Utils.UI.Label("cc.domain.value", string.Empty, "Label.BuildingAccess.Detail");

            var lblCardNumber = global::Draritia.Core.UI.Utils.UI.Label("cc.id", TranslationData.BUILDING_ACCESS_ID, "Label.BuildingAccess.Title");
            var lblCardNumberValue = global::Draritia.Core.UI.Utils.UI.Label("cc.id.value", string.Empty, "Label.BuildingAccess.Detail");

            var lblEffectDate = global::Draritia.Core.UI.Utils.UI.Label("cc.start.date", TranslationData.CREDENTIAL_EFFECT_DATE_TITLE, "Label.BuildingAccess.Title");
            var lblEffectDateValue = global::Draritia.Core.UI.Utils.UI.Label("cc.start.date.value", string.Empty, "Label.BuildingAccess.Detail");

            var lblExpire = global::Draritia.Core.UI.Utils.UI.Label("cc.expiry", TranslationData.BUILDING_ACCESS_EXPIRY, "Label.BuildingAccess.Title");
            var lblExpireValue = global::Draritia.Core.UI.Utils.UI.Label("cc.expiry.value", string.Empty, "Label.BuildingAccess.Detail");


            iImgCredential = global::Draritia.Core.UI.Utils.UI.Image("cc.img.info", string.Empty, Aspect.AspectFit, false, "img.cell");
            iImgCard = global::Draritia.Core.UI.Utils.UI.Image("cc.img.info", string.Empty, Aspect.AspectFit, false);

            Image infoImage = global::Draritia.Core.UI.Utils.UI.Image("cc.img.info", "info.png", Aspect.AspectFit, false, "img.cell");
            iIsDefault = global::Draritia.Core.UI.Utils.UI.Image("cc.img.info", "tick.png", Aspect.AspectFit, false, "img.cell");
            // With no BuildingAccess bound yet, the gray tick is used. OnBindingContextChanged
            // repeats this choice every time the context changes.
            BuildingAccess buildingAccess = (BindingContext as BuildingAccess);
            string isDefault = "gray_tick.png";
            if (buildingAccess != null && buildingAccess.IsDefault)
            {
                isDefault = "tick.png";
            }
            iIsDefault.Source = ImageSource.FromFile(isDefault);
            // The cast throws if the tapped cell's context is not a BuildingAccess.
            iIsDefault.AddTap(T => { TappedOnCheck.Invoke((BuildingAccess)BindingContext); });

            Image signalImage = global::Draritia.Core.UI.Utils.UI.Image("cc.img.signal", string.Empty, Aspect.AspectFit, false, "img.cell");
            Image imgSource = global::Draritia.Core.UI.Utils.UI.Image("cc.img.readertype", string.Empty, Aspect.AspectFit, false, "img.cell");

            var lblLastUse = global::Draritia.Core.UI.Utils.UI.Label("cc.last.use", TranslationData.BUILDING_ACCESS_LAST_USE, "Label.BuildingAccess.Title");
            var lblLastUseValue = global::Draritia.Core.UI.Utils.UI.Label("cc.last.use.value", string.Empty, "Label.BuildingAccess.Detail");

            // This stack fills the icon column across both rows, on the header background colour.
            var stackFirstRow = new StackLayout()
            {
                BackgroundColor = Theme.ColorPageHeaderBackground,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0d, 6d, 0d, 0d),
                Children =
                {
                    signalImage,
                    infoImage,
                    iIsDefault,
                    imgSource
                }
            };
            var stackCardSystem = global::Draritia.Core.UI.Utils.UI.StackLayout("", "Stack.BuildingAccess.Left");
            stackCardSystem.Children.Add(lblCardNumber);

            var stackCardSystemValue = global::Draritia.Core.UI.Utils.UI.StackLayout("", "Stack.BuildingAccess.Right");
            stackCardSystemValue.Children.Add(lblCardNumberValue);

            var stackStatus = global::Draritia.Core.UI.Utils.UI.StackLayout("", "Stack.BuildingAccess.Left");
            stackStatus.Children.Add(lblDomain);
            stackStatus.Children.Add(lblLastUse);
            stackStatus.Children.Add(lblEffectDate);
            stackStatus.Children.Add(lblExpire);
            stackStatus.Children.Add(iCardURL);

            var stackStatusValue = global::Draritia.Core.UI.Utils.UI.StackLayout("", "Stack.BuildingAccess.Right");
            stackStatusValue.Children.Add(lblDomainValue);
            stackStatusValue.Children.Add(lblLastUseValue);
            stackStatusValue.Children.Add(lblEffectDateValue);
            stackStatusValue.Children.Add(lblExpireValue);


            // Column widths are in the ratio 1:2:5:2 out of 10 stars, for icons, titles, values
            // and the card image. For example, a 300-unit-wide cell with no column spacing gives
            // 30, 60, 150 and 60 units.
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },

            };
            ColumnSpacing = 0d;

            // Row heights are in the ratio 2:8, with the card number on the top row and the other
            // fields below. For example, a height of 101 minus the 1-unit row spacing leaves 100,
            // split 20 and 80.
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = new GridLength(2, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(8, GridUnitType.Star) },
            };
            RowSpacing = 1d;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
            // The arguments are left, right, top and bottom, with right and bottom exclusive. So
            // (0,1,0,2) places the icons in column 0 across both rows, and (3,4,0,2) does the same
            // for the card image in column 3.
            Children.Add(stackFirstRow, 0, 1, 0, 2);
            Children.Add(stackCardSystem, 1, 2, 0, 1);
            Children.Add(stackCardSystemValue, 2, 3, 0, 1);
            Children.Add(stackStatus, 1, 2, 1, 2);
            Children.Add(stackStatusValue, 2, 3, 1, 2);
            Children.Add(iImgCard, 3, 4, 0, 2);

            BackgroundColor = Theme.ColorBuildingAccessLine;
            // The 1-unit bottom padding leaves a strip at the bottom of the cell where the grid's
            // own background colour shows.
            Padding = new Thickness(0, 0, 0, 1);

            // The path runs through CardSystem and BuildingSystem. A null link along the way
            // leaves the label with no value instead of throwing.
            lblDomainValue.SetBinding<BuildingAccess>(Label.TextProperty, c => c.CardSystem.BuildingSystem.Domain);
            lblCardNumberValue.SetBinding<BuildingAccess>(Label.TextProperty, c => c.CardNumber);
            // Binding the URL to the hidden label is what triggers the image selection in the
            // handler above.
            iCardURL.SetBinding<BuildingAccess>(Label.TextProperty, c => c.CardURLDisplay);

            lblEffectDateValue.SetBinding(Label.TextProperty, nameof(BuildingAccess.EffectDate), converter: new DateToString());
            // DateTime.MinValue counts as no effect date, so both the title and the value are
            // hidden. Expiry and last use stay visible and pass translated fallback texts to
            // DateToString instead.
            lblEffectDateValue.SetBinding(Label.IsVisibleProperty, nameof(BuildingAccess.EffectDate), converter: new DateTimeToBoolean(date => !date.Equals(DateTime.MinValue)));
            lblEffectDate.SetBinding(Label.IsVisibleProperty, nameof(BuildingAccess.EffectDate), converter: new DateTimeToBoolean(date => !date.Equals(DateTime.MinValue)));
            lblExpireValue.SetBinding(Label.TextProperty, nameof(BuildingAccess.Expiry), converter: new DateToString(TranslationData.BUILDING_ACCESS_NEVER_EXPIRE));
            // The signal icon comes from the nearest reader's distance, and the reader-type icon
            // below comes one-way from the nearest reader itself.
            signalImage.SetBinding(Image.SourceProperty, nameof(BuildingAccess.AccessibilityReaderNearestDistance), converter: new DistanceToRSSIImage());
            imgSource.SetBinding<BuildingAccess>(Image.SourceProperty, c => c.AccessibilityReaderNearest, BindingMode.OneWay, new SensorTypeToImage());
            lblLastUseValue.SetBinding(Label.TextProperty, nameof(BuildingAccess.LastUsed), converter: new DateToString(TranslationData.BUILDING_ACCESS_NEVER_USED));

        }

        /// <summary>
        /// The tick is picked from IsDefault. A null context, or one that is not a BuildingAccess,
        /// keeps whatever image was shown before.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BuildingAccess buildingAccess = (BindingContext as BuildingAccess);
            if (buildingAccess != null)
            {
                string isDefault = buildingAccess.IsDefault ? "tick.png" : "gray_tick.png";
                iIsDefault.Source = ImageSource.FromFile(isDefault);
            }
        }

        /// <summary>
        /// Forwards to the registered listener, always with showUI false whatever the caller
        /// passed. With no listener it returns false, meaning not handled.
        /// </summary>
        public Task<bool> ExceptionHandled(Exception error, bool showUI = false)
        {
            IExceptionListener listener = global::App.Access.ListenerRegistry.GetListener();
            if (listener != null)
            {
                return listener.ExceptionHandled(error, false);
            }
            return Task.FromResult(false);
        }
    }
}
