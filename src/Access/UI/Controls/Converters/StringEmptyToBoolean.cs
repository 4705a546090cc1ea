/*
 * Reports whether a bound string is empty. By default it returns true for non-empty text; when
 * built with trueIfEmpty it returns true for empty text. ProvideValue returns this instance for
 * use in XAML.
 */
using System;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class StringEmptyToBoolean : IValueConverter,IMarkupExtension
    {
        private Boolean iTrueIfEmpty;
        public StringEmptyToBoolean()
        {
        }

        /// <summary>
        /// A call with no arguments picks the parameterless constructor, so iTrueIfEmpty stays
        /// false either way.
        /// </summary>
        public StringEmptyToBoolean(Boolean trueIfEmpty=false)
        {
            iTrueIfEmpty = trueIfEmpty;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null counts as empty; a non-string value throws from this cast.
            string val = value==null? string.Empty: (string)value;

            return iTrueIfEmpty? val.IsNullOrEmpty(): !val.IsNullOrEmpty();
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
