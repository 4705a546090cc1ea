/*
 * Wraps a predicate over 64-bit integers, supplied by the caller, as a one-way converter;
 * ConvertBack throws.
 */
using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class NumberToBoolean: IValueConverter{
        private Func<Int64,Boolean> iDescript;

        public NumberToBoolean(Func<Int64,Boolean> descript)
        {
            iDescript = descript;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs an exact boxed Int64: a boxed int, another numeric type, or null
            // throws here.
            Int64 val = (Int64)value;

            return iDescript(val);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
