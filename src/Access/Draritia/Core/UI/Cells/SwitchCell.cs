/*
 * A switch cell that records a style name and passes itself to Application.ApplyCellTheme at
 * construction. Whenever it appears, it sets Text from TranslateKey and then calls the overridable
 * doTranslate.
 */
using Draritia.Core.UI.Properties;
using Xamarin.Forms;
namespace Draritia.Core.UI.Cells
{
    public class SwitchCell : Xamarin.Forms.SwitchCell, HasTranslate, HasStyle
    {
        public string StyleName { set; get; }
        public string TranslateKey { set; get; }

        public SwitchCell() :
            this(null)
        { }

        public SwitchCell(string styleName)
        {
            StyleName = styleName;
            Application.ApplyCellTheme(this);
        }

        protected virtual void doTranslate()
        {
        }

        protected override void OnAppearing()
        {
            // Runs ahead of base.OnAppearing, so Appearing handlers see the translated Text.
            Translate();
            base.OnAppearing();
        }

        public void Translate()
        {
            if (!Cyteno.Core.Extensions.StringExtension.IsNullOrEmpty(TranslateKey))
                Text = com.cyrodor.Access.TranslatorUtils.Translator.Translate(TranslateKey);
            doTranslate();
        }
    }
}
