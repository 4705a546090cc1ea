using System;
using System.Globalization;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    /// <summary>
    /// Shows a DateTime in the given Format (the culture's general format when none); any other
    /// value, null included, shows nothing.
    /// </summary>
    public class DateTimeToString : IValueConverter
    {
        public string Format { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
                return dateTime.ToString(Format, culture);
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
