/*
 * Time picker with an extra bindable text-alignment value that defaults to centered. Nothing in
 * this class applies the value; it is only stored for other code to read.
 */
using Xamarin.Forms;
using com.cyrodor.Access.Const;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public class CustomTimePicker : TimePicker {
        public CustomTimePicker() : base() {
        }

        /// <summary>
        /// Binds one-way by default, so the control never writes alignment back to a source.
        /// </summary>
        public static readonly BindableProperty TextAlignmentProperty =
              BindableProperty.Create("TextAlignment", typeof(PickerTextAlignment), typeof(CustomTimePicker), defaultValue: PickerTextAlignment.Center, defaultBindingMode: BindingMode.OneWay);

        public PickerTextAlignment TextAlignment {
            get { return (PickerTextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
    }
}
