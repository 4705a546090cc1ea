/*
 * Maps a boolean to a float: true gives 1 and false gives 0.5, while any non-boolean input keeps
 * the default of 1. ProvideValue returns the instance itself, so XAML can use it as a markup
 * extension, and ConvertBack passes the value through.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class BoolToFloat : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            float retVal = 1.0f;
            if (value is Boolean)
            {
                Boolean isBool = (Boolean)value;
                retVal = isBool ? 1f : 0.5f;
            }
            return retVal;
        }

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
