/*
 * Converts a stored altitude number to display text and back, scaling by 0.01 and, when
 * Translator.Language is "en", also by 3.281. ConvertBack divides by the same factors, so text
 * produced by Convert maps back to the original number. Both directions read the language at call
 * time, so a language change alters the scale of every later conversion.
 */
using com.cyrodor.Access.TranslatorUtils;
using System;
using System.Globalization;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class AltitudeToString : IValueConverter
    {
        private const string TAG = "[cyrodor.access.UI.Controls.Converters.AltitudeToString]";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // With "en", 1000 becomes 1000 × 3.281 × 0.01 ≈ 32.81; any other language gives
                // 1000 × 0.01 = 10.
                double convertToYard = Translator.Language == "en"? 3.281: 1;

                double val = (double)value;
                val *= convertToYard * .01;

                val = Math.Round(val, 2);

                return val.ToString();
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "AltitudeToString Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            // Reached only after an exception, such as a value that is not a boxed double; the raw
            // input is then passed through unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A string that cannot be parsed leaves the bound altitude as it is.
                if (!double.TryParse((string)value, out double altitude))
                    return Binding.DoNothing;
                double convertToYard = Translator.Language == "en" ? 3.281 : 1;

                // Inverse of Convert: "32.81" under "en" gives 32.81 × 100 / 3.281 ≈ 1000.
                return altitude * 100 / convertToYard;
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "StringToAltitude Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            return value;
        }
    }
}
