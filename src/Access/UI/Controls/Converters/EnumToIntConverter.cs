/*
 * Converts an enum value to its integer and back for bindings; ProvideValue returns this same
 * instance so XAML can use it as a markup extension.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class EnumToIntConverter : IValueConverter, IMarkupExtension
    {
        private const string TAG = "[cyrodor.access.UI.Controls.Converters.EnumToBoolConverter]";
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Unboxing to int works only for an enum whose underlying type is int; any other
                // value throws, is logged, and is returned as it is.
                return (int)value;
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "EnumToIntConverter Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var enumVal = Enum.GetValues(targetType);
            // The int is used as an index into the array from Enum.GetValues, which is sorted by
            // value, not looked up as a value; for members 0, 1 and 2 the index and the value
            // agree, and an index out of range throws.
            return enumVal?.GetValue((int)value);
        }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
