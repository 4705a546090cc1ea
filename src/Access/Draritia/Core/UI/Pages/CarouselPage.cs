/*
 * Carousel page that styles itself through a StyleSwitcher and sets its title from a translation
 * key. The constructor applies the style once. Each OnAppearing reapplies the style only when the
 * switcher reports a newer theme, runs OnAfterApplyTheme after any apply, and then calls
 * Translate, which sets Title and then runs the doTranslate hook.
 */
using Draritia.Core.UI.Themes;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils;

namespace Draritia.Core.UI.Pages
{
    public class CarouselPage : Xamarin.Forms.CarouselPage
    {
        private StyleSwitcher iSwitcher;

        #region Properties

        public string TranslateKey { get; set; }

        #endregion Properties

        public CarouselPage(string style = null)
        {
            if (style.IsNullOrEmpty()) style = "Default.Page.Style";

            iSwitcher = new StyleSwitcher(this, style);
            // The first Apply always succeeds, so OnAfterApplyTheme runs here, and an override
            // runs before any subclass constructor body.
            if (iSwitcher.Apply())
            {
                OnAfterApplyTheme();
            }
        }

        #region Translate

        protected virtual void doTranslate()
        {
        }

        #endregion Translate

        #region Override methods

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (iSwitcher.Apply())
            {
                OnAfterApplyTheme();
            }

            Translate();
        }
        #endregion Override methods

        #region Public methods

        protected virtual void OnAfterApplyTheme()
        {
        }

        public void Translate()
        {
            if (!TranslateKey.IsNullOrEmpty())
            {
                Title = Translate(TranslateKey);
            }

            doTranslate();
        }
        #endregion Public methods

        #region Protected methods

        protected string Translate(string key)
        {
            return Translator.Translate(key);
        }

        #endregion Protected methods
    }
}
