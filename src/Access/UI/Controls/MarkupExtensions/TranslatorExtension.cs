/*
 * Turns a translation key set in XAML into text through Translator.Translate, when the markup is
 * loaded; the untyped ProvideValue forwards to the typed one.
 */
using System;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.TranslatorUtils;
namespace com.cyrodor.Access.UI.Controls.MarkupExtensions
{
    public class TranslatorExtension : IMarkupExtension<String>
    {
        public String Key { get; set; }

        public String ProvideValue(IServiceProvider serviceProvider)
        {
            return Translator.Translate(Key);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return (this as IMarkupExtension<String>).ProvideValue(serviceProvider);
        }
    }
}
