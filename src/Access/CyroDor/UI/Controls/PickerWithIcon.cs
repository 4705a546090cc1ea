/*
 * Extends Picker with a single bindable string property, Image.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public class PickerWithIcon : Picker
    {
        /// <summary>
        /// Defaults to an empty string; this class only stores the value and never reads it.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(propertyName: "Image", returnType: typeof(string), declaringType: typeof(PickerWithIcon), defaultValue: string.Empty);

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
    }
}
