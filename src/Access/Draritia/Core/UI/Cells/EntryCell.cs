/*
 * Builds an entry cell that records a style name, passes itself to Application.ApplyCellTheme when
 * constructed, and fills its label and placeholder from translation keys each time it appears.
 * Subclasses can translate more text by overriding doTranslate, which runs after the two built-in
 * lookups. IsPassword and IsInputNumber are stored as bindable properties.
 */
using com.cyrodor.Access;
using Draritia.Core.UI.Properties;
namespace Draritia.Core.UI.Cells
{
    /// <summary>
    /// This component should be use for create a specific Entry for the app.
    /// </summary>
    public class EntryCell : Xamarin.Forms.EntryCell, HasTranslate, HasStyle
    {

        public string LabelTranslateKey { set; get; }
        public string PlaceHolderTranslateKey { set; get; }
        public int MaxLength { set; get; } = -1;
        public string StyleName { set; get; }

        public EntryCell() :
            this(null)
        { }

        public EntryCell(string styleName)
        {
            StyleName = styleName;
            // StyleName is set before this call, so the value is already in place when the cell is
            // handed over.
            Application.ApplyCellTheme(this); // auto apply themes like styleId.
        }

        protected virtual void doTranslate(){
        }

        protected override void OnAppearing()
        {
            // Translation runs on every appearance and before the base handler, so a key changed
            // after construction is picked up the next time the cell is shown.
            Translate();
            base.OnAppearing();
        }

        public void Translate()
        {
            // A null or empty key leaves Label untouched, so text set directly is kept.
            if (!Cyteno.Core.Extensions.StringExtension.IsNullOrEmpty(LabelTranslateKey))
                Label = com.cyrodor.Access.TranslatorUtils.Translator.Translate(LabelTranslateKey);
            if (!Cyteno.Core.Extensions.StringExtension.IsNullOrEmpty(PlaceHolderTranslateKey))
                Placeholder = com.cyrodor.Access.TranslatorUtils.Translator.Translate(PlaceHolderTranslateKey);
            // Runs last, so an override can overwrite the Label or Placeholder set above.
            doTranslate();
        }

        #region Specific Bindable Proeprties

        /// <summary>
        /// The generic Create overload takes the property name from the lambda, so these register
        /// as "IsPassword" and "IsInputNumber", both defaulting to false.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty IsPasswordProperty =
            Xamarin.Forms.BindableProperty.Create<EntryCell, bool>(p => p.IsPassword, false);
        public static readonly Xamarin.Forms.BindableProperty IsInputNumberProperty =
            Xamarin.Forms.BindableProperty.Create<EntryCell, bool>(p => p.IsInputNumber, false);

        public bool IsPassword
        {
            get
            {
                return (bool)GetValue(IsPasswordProperty);
            }
            set
            {
                SetValue(IsPasswordProperty, value);
            }
        }

        public bool IsInputNumber
        {
            get
            {
                return (bool)GetValue(IsInputNumberProperty);
            }
            set
            {
                SetValue(IsInputNumberProperty, value);
            }
        }

        #endregion
    }

}
