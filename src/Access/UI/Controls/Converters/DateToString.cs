using System;
using System.Globalization;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    /// <summary>
    /// Shows a date as the culture's short date; DateTime.MinValue, which the models use for "no
    /// date", and any value that is not a DateTime show the text given (empty when none).
    /// </summary>
    public class DateToString : IValueConverter
    {
        private string iNoDateText;

        public DateToString(string noDateText = null)
        {
            iNoDateText = noDateText;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime date && date != DateTime.MinValue)
                return date.ToString("d", culture);
            return iNoDateText ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
