/*
 * Formats a bound FullName as display text with the pattern "{F} {M} {L}", giving an empty string
 * for null or for any value that is not a FullName. Conversion is one-way; ConvertBack throws.
 */
using com.cyrodor.Access.Models;
using System;
using System.Globalization;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class FullNameToString : IValueConverter
    {
        private const string TAG = "[cyrodor.access.UI.Controls.FullNameToString]";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var fullName = (value as FullName);

                if (fullName == null)
                {
                    return "";
                }

                // How the placeholders are filled, including any part that is missing, is decided
                // by FullName.ToString(string).
                return fullName.ToString("{F} {M} {L}");
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "FullNameToString Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            // Reached only when formatting throws; the original value is returned after logging.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
