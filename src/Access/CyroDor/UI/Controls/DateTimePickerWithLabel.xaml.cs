/*
 * Composite control, laid out in XAML, that pairs a title with a date-and-time picker and exposes
 * Title, Date and Enabled as bindable properties. Date and Enabled bind two-way by default, so a
 * value changed in the control flows back to the bound source without an explicit binding mode.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public partial class DateTimePickerWithlabel : ContentView {

        public static readonly BindableProperty TitleProperty =
             BindableProperty.Create("Title", typeof(string), typeof(DatePickerWithlabel), defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// No default is given, so Date starts at DateTime's default value rather than now, until a
        /// binding supplies one.
        /// </summary>
        public static readonly BindableProperty DateProperty =
             BindableProperty.Create("Date", typeof(DateTime), typeof(DatePickerWithlabel), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The control starts enabled; with two-way binding, a change made here also updates the
        /// source.
        /// </summary>
        public static readonly BindableProperty EnabledProperty =
          BindableProperty.Create("Enabled", typeof(bool), typeof(DatePickerWithlabel), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        public DateTimePickerWithlabel() {
            InitializeComponent();
        }


        public string Title {
            get {
                return (string)GetValue(TitleProperty);

            }
            set {
                SetValue(TitleProperty, value);
            }
        }

        public DateTime Date {
            get {
                return (DateTime)GetValue(DateProperty);
            }
            set {
                SetValue(DateProperty, value);
            }
        }

        public bool Enabled {
            get {
                return (bool)GetValue(EnabledProperty);
            }
            set {
                SetValue(EnabledProperty, value);
            }
        }


    }
}
