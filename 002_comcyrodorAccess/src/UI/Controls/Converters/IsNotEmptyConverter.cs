using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public partial class IsNotEmptyConverter : IValueConverter, IMarkupExtension
    {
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
