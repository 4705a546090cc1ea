/*
 * Changes the case of a bound value's text. The binding parameter names a StringConverterToCase
 * member, and UtilsHelper.StringConverter applies that conversion.
 */
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Utils;
using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class StringConverter : IValueConverter
    {
        private String defaultStr = string.Empty;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack returns this stored text, from the last Convert call, whatever value it
            // is given, so an instance shared by several bindings returns whichever converted most
            // recently.
            defaultStr = value.ToString();
            // The parameter must name a member exactly, case included; a null or unknown name
            // throws.
            StringConverterToCase converType = (StringConverterToCase)Enum.Parse(typeof(StringConverterToCase), parameter.ToString());
            return UtilsHelper.StringConverter(defaultStr, converType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return defaultStr;
        }

    }
}
