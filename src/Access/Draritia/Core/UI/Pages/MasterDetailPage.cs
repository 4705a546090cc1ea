/*
 * Master-detail page that styles itself through a StyleSwitcher and sets its title from a
 * translation key. The style is applied in the constructor, and on each OnAppearing it is applied
 * again only if the switcher sees a newer theme. OnAfterApplyTheme follows every apply, and
 * Translate then sets Title before calling the doTranslate hook.
 */
using Draritia.Core.UI.Themes;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils;

namespace Draritia.Core.UI.Pages
{
    public class MasterDetailPage : Xamarin.Forms.MasterDetailPage
    {
        private StyleSwitcher iSwitcher;

        #region Properties

        public string TranslateKey { get; set; }

        #endregion Properties

        public MasterDetailPage(string style=null)
        {
            if (style.IsNullOrEmpty()) style = "Default.Page.Style";

            iSwitcher = new StyleSwitcher(this, style);
            // Always true on first use, because nothing has been applied yet; overrides of
            // OnAfterApplyTheme run before a subclass constructor body.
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
