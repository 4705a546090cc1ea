using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    /// <summary>
    /// Maps a value to one of two colours: true, or any other non-null value that is not a bool,
    /// gives TrueColor; false or null gives FalseColor.
    /// </summary>
    public class ObjectToColor : IValueConverter
    {
        public Color TrueColor { get; set; }
        public Color FalseColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isTrue = value is bool flag ? flag : value != null;
            return isTrue ? TrueColor : FalseColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
