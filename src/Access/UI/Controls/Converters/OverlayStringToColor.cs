/*
 * Colours an overlay from its text: a string equal to TranslationData.EXPIRED gives red, and any
 * other string, null, or non-string value gives yellow. ProvideValue returns this instance for use
 * in XAML, and ConvertBack passes the value through.
 */
using com.cyrodor.Access.TranslatorUtils.Resources;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class OverlayStringToColor : IValueConverter, IMarkupExtension
    {
        public OverlayStringToColor()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Color retVal = Color.Yellow;
            if (value is string)
            {
                // The comparison is ordinal and case-sensitive, so text that differs only in case
                // stays yellow.
                var isExpired = String.Equals(value as string, TranslationData.EXPIRED);
                retVal = isExpired ? Color.Red : Color.Yellow;
            }
            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
