/*
 * Shows a bound string unchanged unless it is null or empty, in which case it returns
 * TranslationData.LICENSE_NOT_AVAILABLE. It works one way only; ConvertBack throws.
 */
using System;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class DeviceUUIDConverter: IValueConverter {

        public DeviceUUIDConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null is treated as empty; a non-string value throws from this cast.
            string result = value == null ? string.Empty : (string)value;
            if (!result.IsNullOrEmpty())
            {
                return result;
            }
            else
            {
                // Returned directly, with no call to Translator.Translate.
                return TranslationData.LICENSE_NOT_AVAILABLE;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
