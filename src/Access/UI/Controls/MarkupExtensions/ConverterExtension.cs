/*
 * Lets XAML supply an integer Value where a double is expected, converting it with the invariant
 * culture; the non-generic ProvideValue forwards to the typed one.
 */
using System;
using System.Globalization;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.MarkupExtensions
{
    public class ConverterExtension : IMarkupExtension<double>
    {
        public int Value { get; set; }

        public double ProvideValue(IServiceProvider serviceProvider)
        {
            return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return (this as IMarkupExtension<double>).ProvideValue(serviceProvider);
        }
    }
}
