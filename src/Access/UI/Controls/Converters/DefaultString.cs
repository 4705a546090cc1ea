/*
 * Supplies a placeholder for empty text: a non-empty bound string is returned as is, while null or
 * an empty string yields the message given to the constructor. The converter works one way only;
 * ConvertBack throws.
 */
using System;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class DefaultString : IValueConverter
    {
        private string iMessage = string.Empty;


        public DefaultString(string text = null)
        {
            // Without a constructor argument iMessage becomes null, so empty input then converts
            // to null rather than to empty text.
            iMessage = text;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = value == null ? string.Empty : (string)value;
            if (!result.IsNullOrEmpty())
            {
                return result;
            }
            else
            {
                return iMessage;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
