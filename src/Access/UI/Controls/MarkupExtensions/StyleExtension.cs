/*
 * Looks up a Style resource whose key is Key followed by Constant, dropping Constant when it is
 * null or whitespace. For Key "Title" and Constant "Large" it asks
 * Draritia.Core.Application.GetResource for "TitleLarge".
 */
using Draritia.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.MarkupExtensions
{
    public class StyleExtension : IMarkupExtension<Style>
    {
        public string Key { get; set; }
        public string Constant { get; set; }
        public Style ProvideValue(IServiceProvider serviceProvider)
        {
            return Draritia.Core.Application.GetResource<Style>($"{Key}{(string.IsNullOrWhiteSpace(Constant)?string.Empty:Constant)}");
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return (this as IMarkupExtension<Style>).ProvideValue(serviceProvider);
        }
    }
}
