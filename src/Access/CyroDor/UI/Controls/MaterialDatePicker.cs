/*
 * Date picker that adds a bindable TextAlignment, defaulting to Center, for the picker's text; the
 * class only stores the value, so any effect depends on code that reads the property.
 */
using com.cyrodor.Access.Const;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public class MaterialDatePicker : DatePicker
    {
        public static readonly BindableProperty TextAlignmentProperty =
        BindableProperty.Create(nameof(TextAlignment), typeof(PickerTextAlignment), typeof(MaterialDatePicker), PickerTextAlignment.Center);

        public PickerTextAlignment TextAlignment
        {
            get { return (PickerTextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        public MaterialDatePicker()
        {

        }

    }
}
