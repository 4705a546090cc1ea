/*
 * A content view carrying helper text plus padding, margin and height settings as bindable
 * properties, with its layout built by InitializeComponent. Every property binds one-way, so
 * changes flow only from a bound source into the control and never back.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class HelperTitle : ContentView
    {
        public Thickness ControlPadding { get { return (Thickness)GetValue(ControlPaddingProperty); } set { SetValue(ControlPaddingProperty, value); } }
        public Thickness ControlMargin { get { return (Thickness)GetValue(ControlMarginProperty); } set { SetValue(ControlMarginProperty, value); } }
        public string HelperText { get { return (string)GetValue(HelperTextProperty); } set { SetValue(HelperTextProperty, value); } }

        public double ControlHeight { get { return (double)GetValue(ControlHeightProperty); } set { SetValue(ControlHeightProperty, value); } }

        /// <summary>
        /// With no default text, HelperText stays null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty HelperTextProperty = BindableProperty.Create(nameof(HelperText), typeof(string), typeof(HelperTitle), null, BindingMode.OneWay);
        /// <summary>
        /// The four values are left 20, top 5, right 10 and bottom 30.
        /// </summary>
        public static readonly BindableProperty ControlPaddingProperty = BindableProperty.Create(nameof(ControlPadding), typeof(Thickness), typeof(HelperTitle), new Thickness(20, 5, 10, 30), BindingMode.OneWay);
        public static readonly BindableProperty ControlMarginProperty = BindableProperty.Create(nameof(ControlMargin), typeof(Thickness), typeof(HelperTitle), new Thickness(0, 0, 0, 0), BindingMode.OneWay);
        public static readonly BindableProperty ControlHeightProperty = BindableProperty.Create(nameof(ControlHeight), typeof(double), typeof(HelperTitle), Convert.ToDouble(60), BindingMode.OneWay);

        public HelperTitle()
        {
            InitializeComponent();
        }
    }
}
