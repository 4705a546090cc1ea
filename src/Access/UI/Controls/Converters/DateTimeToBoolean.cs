/*
 * Wraps a DateTime predicate supplied by the caller as a one-way binding converter: Convert
 * unboxes the bound value and returns the predicate's result, and ConvertBack is not supported.
 */
using Cyteno.Core.Services;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class DateTimeToBoolean : IValueConverter
    {
        private Func<DateTime,Boolean> iConverter;

        public DateTimeToBoolean(Func<DateTime,Boolean> converter)
        {
            iConverter = converter;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-DateTime value throws here, with no fallback.
            DateTime val = (DateTime)value;

            return iConverter(val);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
