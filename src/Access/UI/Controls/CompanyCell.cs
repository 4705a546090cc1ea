/*
 * Builds a list cell for one company entry: a round logo, a column of status labels and a
 * read-only checkbox, with every value coming from bindings against the cell's binding context
 * rather than from code. Text and visibility follow context paths such as "Company.Name",
 * "IsPendingConfirmation" and "ReachedLimitDevice", so hiding or showing each status line is left
 * entirely to the bound object. Two private converters turn the logo string into an image source
 * and the authentication text into a visibility flag. The row is placed in a relative layout that
 * also draws a thin bottom separator aligned with the row's side padding.
 */
using com.cyrodor.Access.UI.Controls.Converters;
using com.cyrodor.Access.UI.Themes;
using FFImageLoading.Forms;
using IntelliAbb.Xamarin.Controls;
using System;
using System.Globalization;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;
using ViewCell = Draritia.Core.UI.Cells.ViewCell;
using Label = Draritia.Core.UI.Controls.Label;
using BoxView = Draritia.Core.UI.Controls.BoxView;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.UI.Controls
{
    public class CompanyCell : ViewCell
    {
        public CompanyCell()
        {
            var logo = new CachedImage()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // The logo string goes through ImageSourceConverter, so a null or empty value clears
            // the image instead of loading anything.
            logo.SetBinding(CachedImage.SourceProperty, "Company.LogoUrl",BindingMode.OneWay, new ImageSourceConverter());

            // A 46x46 frame with a corner radius of 23, half its side, draws a circle, and zero
            // padding lets the logo fill it edge to edge.
            var logoContainer = new Frame
            {
                Content = logo,
                MinimumWidthRequest = 46,
                HeightRequest = 46,
                WidthRequest = 46,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 23f,
                Padding = 0,
                BorderColor = Color.Gray,
                HasShadow = true
            };

            var nameLabel = Draritia.Core.UI.Utils.UI.Label("cc.name", string.Empty, "Label.Bold");
            nameLabel.TextColor = Color.Black;
            nameLabel.SetBinding(Label.TextProperty, "Company.Name");
            // Color follows the context's IsEnabled through ObjectToColor: true shows black, false
            // shows gray, replacing the black set above once the binding resolves.
            nameLabel.SetBinding(Label.TextColorProperty, "IsEnabled", BindingMode.OneWay, new ObjectToColor { TrueColor = Color.Black, FalseColor = Color.Gray });
            nameLabel.VerticalOptions = LayoutOptions.Center;
            nameLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            nameLabel.FontFamily = CyroDor.Font.Bold;
            nameLabel.MaxLines = 1;
            // Long names stay on one line and are cut with an ellipsis at the end.
            nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            
            var addressLabel = Draritia.Core.UI.Utils.UI.Label("cc.address", string.Empty, "Label.Description");
            addressLabel.TextColor = Color.Gray;
            addressLabel.SetBinding(Label.TextProperty, "Company.Address.Address1");
            addressLabel.VerticalOptions = LayoutOptions.Center;
            addressLabel.MaxLines = 1;
            addressLabel.LineBreakMode = LineBreakMode.TailTruncation;
            addressLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
           

            // Text here is a fixed translated string; only visibility is bound, so the line
            // appears only while IsPendingConfirmation is true.
            var pendingLabel = Draritia.Core.UI.Utils.UI.Label("cc.pending.accept", CC_PENDING_ACCEPT, "Label.Description");
            pendingLabel.TextColor = Theme.ColorPendingText;
            pendingLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPendingConfirmation",BindingMode.OneWay);
            pendingLabel.FontFamily = CyroDor.Font.Default;
            pendingLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var alreadyLoggedIn = Draritia.Core.UI.Utils.UI.Label("cc.already.logged.in", ALREADY_LOGGED_IN, "Label.Description");
            alreadyLoggedIn.TextColor = Theme.ColorPendingText;
            alreadyLoggedIn.SetBinding(VisualElement.IsVisibleProperty, "IsAlreadyLoggedIn",BindingMode.OneWay);
            alreadyLoggedIn.FontFamily = CyroDor.Font.Default;
            alreadyLoggedIn.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var authRequiredLabel = Draritia.Core.UI.Utils.UI.Label("cc.auth.required", string.Empty, "Label.Description");
            authRequiredLabel.TextColor = Theme.ColorPendingText;
            // One property feeds both text and visibility: the label shows the string itself and
            // is visible only when that string is non-empty, through AuthRequiredConverter.
            authRequiredLabel.SetBinding(Label.TextProperty, "Company.AuthenticationRequired");
            authRequiredLabel.SetBinding(VisualElement.IsVisibleProperty, "Company.AuthenticationRequired", BindingMode.OneWay, new AuthRequiredConverter());
            authRequiredLabel.FontFamily = CyroDor.Font.Default;
            authRequiredLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var roleRequiredLabel = Draritia.Core.UI.Utils.UI.Label("cc.role.required", string.Empty, "Label.Description");
            roleRequiredLabel.TextColor = Theme.ColorPendingText;
            roleRequiredLabel.SetBinding(VisualElement.IsVisibleProperty, "RoleRequiredIsVisible", BindingMode.TwoWay);
            // OneTime reads RoleRequiredText once when the context is set, so later changes to it
            // do not reach the label.
            roleRequiredLabel.SetBinding(Label.TextProperty, "RoleRequiredText", BindingMode.OneTime);
            roleRequiredLabel.FontFamily = CyroDor.Font.Default;
            roleRequiredLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var maxDeviceLabel = Draritia.Core.UI.Utils.UI.Label("cc.max.device", string.Empty, "Label.Description");
            maxDeviceLabel.TextColor = Theme.ColorPendingText;
            maxDeviceLabel.SetBinding(VisualElement.IsVisibleProperty, "ReachedLimitDevice", BindingMode.TwoWay);
            maxDeviceLabel.SetBinding(Label.TextProperty, "MaxDeviceText", BindingMode.OneTime);
            maxDeviceLabel.FontFamily = CyroDor.Font.Default; 
            maxDeviceLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            // This label may wrap to two lines before truncating, unlike the single-line name and
            // address.
            maxDeviceLabel.MaxLines = 2;
            maxDeviceLabel.LineBreakMode = LineBreakMode.TailTruncation;

            var twoFaLabel = Draritia.Core.UI.Utils.UI.Label("cc.two.fa.required", string.Empty, "Label.Description");
            twoFaLabel.TextColor = Theme.ColorPendingText;
            twoFaLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowTwoFaRequired", BindingMode.TwoWay);
            twoFaLabel.SetBinding(Label.TextProperty, "TwoFaRequiredText", BindingMode.OneTime);
            twoFaLabel.FontFamily = CyroDor.Font.Default;
            twoFaLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            
            // Labels stack in this fixed order; hidden ones take no space, so visible status lines
            // close up under the address.
            var stackLabel = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    nameLabel,
                    addressLabel,
                    pendingLabel,
                    alreadyLoggedIn,
                    authRequiredLabel,
                    roleRequiredLabel,
                    maxDeviceLabel,
                    twoFaLabel
                }
            };

            // Disabled so tapping it does nothing; its checked state only mirrors
            // Company.Selected.
            var checkBox = new CustomCheckBox
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsEnabled = false
            };
            checkBox.SetBinding(Checkbox.IsCheckedProperty, "Company.Selected",BindingMode.TwoWay);

            var stackCheckbox = new StackLayout 
            { 
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Children = {checkBox},
                VerticalOptions = LayoutOptions.Fill
            };

            // Padding is 24 left and right and 10 top and bottom, which the separator below reuses
            // for its inset.
            var mainView = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(24,10),
                Spacing = 18,
                Children =
                {
                    logoContainer,
                    stackLabel,
                    stackCheckbox
                }
            };

            var relativeLayout = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // The row is pinned at 0,0 with the parent's full width and height, so it fills the
            // relative layout.
            relativeLayout.Children.Add
                (mainView,
                Constraint.RelativeToParent(arg => 0),
                Constraint.RelativeToParent(arg => 0),
                Constraint.RelativeToParent(arg => arg.Width),
                Constraint.RelativeToParent(arg => arg.Height));


            var boxView = new BoxView
            {
                BackgroundColor = Color.Black,
                Opacity = 0.9
            };

            // The separator starts at x 24 and is parent width minus 48 wide, so a 400-wide cell
            // draws it from 24 to 376, matching the row padding; its top is one unit above the
            // row's current bottom, making it a 1-high line over the row's last pixel row.
            relativeLayout.Children.Add
                (boxView,
                Constraint.RelativeToParent(arg => 24),
                Constraint.RelativeToParent(arg => mainView.Height - 1),
                Constraint.RelativeToParent(arg => arg.Width - 48),
                Constraint.RelativeToParent(arg => 1));

            // The relative layout is the cell's only view, holding the row and the separator.
            View = relativeLayout;
        }

        #region Converters
        /// <summary>
        /// One-way converter from a string to an image source, used only by the logo binding.
        /// </summary>
        private class ImageSourceConverter : IValueConverter
        {
            public object Convert(object value,
                Type targetType,
                object parameter,
                CultureInfo culture)
            {
                try
                {
                    // A non-string value makes this cast throw, which is caught below and leads to
                    // the original value being returned.
                    var text = (string)value;
                    // A non-empty string is passed to ImageSource.FromFile, so it is treated as a
                    // file name.
                    return text.IsNullOrEmpty() ? null : ImageSource.FromFile(text);
                }
                catch (Exception ex) { Log.Exception("ImageSourceConverter", "Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace, ex); }
                // Reached only after a logged exception, handing the unconverted value back to the
                // binding.
                return value;
            }

            public object ConvertBack(object value,
                Type targetType,
                object parameter,
                CultureInfo culture)
            {
                // Always null, so nothing is ever written back to the source.
                return null;
            }
        }

        /// <summary>
        /// Turns the authentication text into a boolean for the label's visibility: non-empty gives
        /// true, null or empty gives false.
        /// </summary>
        private class AuthRequiredConverter : IValueConverter
        {
            /// <summary>
            /// Tag passed to the log so entries from this converter can be told apart.
            /// </summary>
            private const string TAG = "[cyrodor.access.UI.Controls.AuthRequiredConverter]";
            public object Convert(object value,
                Type targetType,
                object parameter,
                CultureInfo culture)
            {
                try
                {
                    return !string.IsNullOrEmpty((string) value);
                }
                catch (Exception ex) { Log.Exception(TAG, "Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace, ex); }
                // Reached only when the cast above fails; the original value is returned in place
                // of a boolean.
                return value;
            }

            public object ConvertBack(object value,
                Type targetType,
                object parameter,
                CultureInfo culture)
            {
                // Always null; the visibility binding is one-way, so this is not used for it.
                return null;
            }
        }


        #endregion

    }
}
