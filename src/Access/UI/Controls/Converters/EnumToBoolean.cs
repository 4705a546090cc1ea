using System;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    /// <summary>
    /// Gives iIsTrue when the value equals the target and the opposite otherwise.
    /// </summary>
    public class EnumToBoolean<T>: IValueConverter{
        private T iTargetValue;
        private Boolean iIsTrue;

        public EnumToBoolean(T targetValue,Boolean isTrue=true)
        {
            iTargetValue = targetValue;
            iIsTrue = isTrue;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            T val = (T)value;

            return val.Equals(iTargetValue) ? iIsTrue: !iIsTrue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Going back gives the target value when the bool matches iIsTrue, and otherwise
            // leaves the source as it is: another value is the one chosen.
            return ((bool)value) != iIsTrue ? Binding.DoNothing : iTargetValue;
        }
    }
}
