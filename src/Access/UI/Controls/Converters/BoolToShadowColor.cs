/*
 * Chooses a colour from a boolean: true gives LightSkyBlue, and false or any non-boolean value
 * gives normalColor. ProvideValue returns this same instance so XAML can use it as a markup
 * extension, and ConvertBack returns its input unchanged.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class BoolToShadowColor : IValueConverter, IMarkupExtension
    {
        /// <summary>
        /// Shared result for both the false case and the non-boolean case, so changing it changes
        /// both.
        /// </summary>
        Color normalColor = Color.Transparent; /* Current default border colour */
        public BoolToShadowColor()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Color retVal = normalColor;
            if (value is Boolean)
            {
                Boolean isSelected = (Boolean)value;
                retVal = isSelected ? Color.LightSkyBlue: normalColor; // Selected Color now set to LightSkyBlue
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
