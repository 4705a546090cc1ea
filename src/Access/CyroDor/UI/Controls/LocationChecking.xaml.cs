/*
 * Content view that shows a location-permission warning; tapping it opens this app's settings page
 * through the Permissions plugin so the user can grant access there. Its look and text come from
 * bindable properties with defaults: font size 12, height 60, padding 20/5/10/30, zero margin,
 * hidden, and the translated location warning as text.
 */
using System;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Plugin.Permissions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class LocationChecking : ContentView
    {

        #region Methods
        public LocationChecking()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handler for a tap on the warning. It does not check or request the permission itself; it
        /// only sends the user to the system settings for this app.
        /// </summary>
        void LocationWarning_Tapped(System.Object sender, System.EventArgs e)
        {
            CrossPermissions.Current.OpenAppSettings();
        }
        #endregion

        #region Binding Properties
        public static readonly BindableProperty FontSizeProperty =
              BindableProperty.Create("FontSize", typeof(double), typeof(LocationChecking), 12.0);

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public static readonly BindableProperty ControlHeightProperty =
              BindableProperty.Create("ControlHeight", typeof(double), typeof(LocationChecking), 60.0);

        public double ControlHeight
        {
            get { return (double)GetValue(ControlHeightProperty); }
            set { SetValue(ControlHeightProperty, value); }
        }

        /// <summary>
        /// Thickness takes left, top, right, bottom, so the default pads 20 on the left, 5 on top,
        /// 10 on the right and 30 at the bottom.
        /// </summary>
        public static readonly BindableProperty ControlPaddingProperty =
              BindableProperty.Create("ControlPadding", typeof(Thickness), typeof(LocationChecking), new Thickness(20, 5, 10, 30));
        public Thickness ControlPadding
        {
            get { return (Thickness)GetValue(ControlPaddingProperty); }
            set { SetValue(ControlPaddingProperty, value); }
        }

        public static readonly BindableProperty ControlMarginProperty =
              BindableProperty.Create("ControlMargin", typeof(Thickness), typeof(LocationChecking), new Thickness(0, 0, 0, 0));
        public Thickness ControlMargin
        {
            get { return (Thickness)GetValue(ControlMarginProperty); }
            set { SetValue(ControlMarginProperty, value); }
        }

        /// <summary>
        /// Registered as two-way, so a binding on Visible writes changes made on the control back
        /// to its source. The default of false keeps the warning hidden until something sets it.
        /// </summary>
        public static readonly BindableProperty VisibleProperty =
              BindableProperty.Create("Visible", typeof(bool), typeof(LocationChecking), false, BindingMode.TwoWay);
        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>
        /// The default is read from TranslationData once, when this static field is initialized; a
        /// later change of that value does not update the default.
        /// </summary>
        public static readonly BindableProperty TextProperty =
              BindableProperty.Create("Text", typeof(string), typeof(LocationChecking), TranslationData.LOCATION_PERMISSION_WARNING);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        bool isBeaconRestated;

        #endregion
    }
}
