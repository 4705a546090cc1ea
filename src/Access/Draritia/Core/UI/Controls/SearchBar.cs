/*
 * Extends the Forms search bar so its Placeholder comes from a translation key, refreshed on each
 * Application.LanguageChanged while the key is non-empty. A style is applied by name on
 * construction, and Dispose removes the handler before calling the doDispose hook.
 */
using System;
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class SearchBar : Xamarin.Forms.SearchBar, HasTranslate
    {
        private String iTranslateKey;
        private bool iSubscribeLanguageChanged = false;

        public String TranslateKey
        {
            get => iTranslateKey;

            set
            {
                // An empty key unsubscribes but leaves the placeholder showing the last
                // translation. A new non-empty key subscribes once and translates immediately.
                if (value.IsNullOrEmpty())
                    unsubcribeLanguageChanged();
                else
                    subcribeLanguageChanged();

                if (!String.Equals(iTranslateKey, value))
                {
                    iTranslateKey = value;
                    this.Translate();
                }
            }
        }

        public SearchBar() : this("Default.SearchBar.Style")
        {

        }

        public SearchBar(string style) : base()
        {
            this.Style = Application.GetResource<Style>(style);
        }

        public void Dispose()
        {
            unsubcribeLanguageChanged();
            doDispose();
        }

        protected virtual void doDispose()
        {

        }

        private void subcribeLanguageChanged()
        {
            if (!iSubscribeLanguageChanged)
            {
                Application.LanguageChanged += triggerTranslate;
                iSubscribeLanguageChanged = true;
            }
        }

        public void Translate()
        {
            // Translates into Placeholder rather than Text, so text the user has typed is not
            // replaced.
            if (!TranslateKey.IsNullOrEmpty())
                this.Placeholder = Translator.Translate(TranslateKey);

            doTranslate();
        }

        protected virtual void doTranslate()
        {

        }

        private void triggerTranslate(Object sender, EventArgs e)
        {
            this.Translate();
        }

        private void unsubcribeLanguageChanged()
        {
            if (iSubscribeLanguageChanged)
            {
                Application.LanguageChanged -= triggerTranslate;
                iSubscribeLanguageChanged = false;
            }
        }
    }
}
