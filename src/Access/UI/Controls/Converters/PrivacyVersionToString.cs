/*
 * Builds a label by appending the bound value in parentheses to
 * TranslationData.ABOUT_PRIVACY_VERSION. For a value of 3 the result is that text followed by "
 * (3)". It works one way only; ConvertBack throws.
 */
using System;
using System.Globalization;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class PrivacyVersionToString : IValueConverter
    {
        private const string TAG = "[cyrodor.access.UI.Controls.PrivacyVersionToString]";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value makes ToString throw; the exception is logged and the null value is
                // returned.
                return TranslationData.ABOUT_PRIVACY_VERSION + " (" + value.ToString() + ")";
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "PrivacyVersionToString Exception: " + ex.Message + "\n Stack trace : " + ex.StackTrace);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
