/*
 * Applies a case conversion to fixed XAML text when the markup is loaded. Text and Case are set
 * from markup and passed to UtilsHelper.StringConverter, and the untyped ProvideValue forwards to
 * the typed one.
 */
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Utils;
using System;
using Cyteno.Core.Services;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.MarkupExtensions
{
    public class StringCaseExtension : IMarkupExtension<String>
    {
        public String Text { get; set; }
        /// <summary>
        /// Left at the enum's zero member when the markup omits it.
        /// </summary>
        public StringConverterToCase Case { get; set; }

        public String ProvideValue(IServiceProvider serviceProvider)
        {
            return UtilsHelper.StringConverter(Text,Case);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return (this as IMarkupExtension<String>).ProvideValue(serviceProvider);
        }
    }
}
