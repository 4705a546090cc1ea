/*
 * Turns a boolean into translated text and back. Convert translates TrueText or FalseText, which
 * default to the ENABLED and DISABLED entries of TranslationData. ConvertBack returns true only
 * when the text equals the translated TrueText.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class BooleanToString : IValueConverter
    {
        public string TrueText { get; set; } = TranslationData.ENABLED;

        public string FalseText { get; set; } = TranslationData.DISABLED;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool; null or any other type throws from this cast.
            return Translator.Translate((bool)value ? TrueText : FalseText);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Compares against the translated TrueText, which is the text that Convert
            // returned.
            return value.ToString() == Translator.Translate(TrueText);
        }
    }
}
