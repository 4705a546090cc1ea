using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public partial class IsNotEmptyConverter : IValueConverter, IMarkupExtension
    {
        /// <summary>
        /// True when the value is a string that is not empty; null and any other value give false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value is string text && text.Length > 0;
        }

        /// <summary>
        /// Returns the value unchanged; it cannot rebuild the original value from the bool.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
