/*
 * Time picker counterpart of MaterialDatePicker: it adds a bindable TextAlignment, default Center,
 * and only stores it for code that reads the property.
 */
using com.cyrodor.Access.Const;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public class MaterialTimePicker : TimePicker
    {
        public static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(PickerTextAlignment), typeof(MaterialTimePicker), PickerTextAlignment.Center);

        public PickerTextAlignment TextAlignment
        {
            get { return (PickerTextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
    }

}
