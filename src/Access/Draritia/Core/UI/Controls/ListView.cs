/*
 * Extends the Forms list view so its header and footer can come from translation keys. While
 * either key is non-empty, the view listens to Application.LanguageChanged and resets Header and
 * Footer to the translated strings. Each key setter recomputes the subscription from both keys,
 * then translates when its own key changed. Dispose removes the handler and then calls the
 * doDispose hook.
 */
using System;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class ListView : Xamarin.Forms.ListView, HasTranslate
    {
        private String iFooterTranslateKey;
        private String iHeaderTranslateKey;
        private bool iSubscribeLanguageChanged = false;

        public String FooterTranslateKey
        {
            get => iFooterTranslateKey;

            set
            {
                // Unsubscribes only when the new footer key and the current header key are both
                // empty. For example, with header "H", setting the footer to empty keeps the
                // subscription so the header still updates.
                if (value.IsNullOrEmpty() && HeaderTranslateKey.IsNullOrEmpty())
                    unsubcribeLanguageChanged();
                else
                    subcribeLanguageChanged();

                if (!String.Equals(iFooterTranslateKey, value))
                {
                    iFooterTranslateKey = value;
                    // Translate rewrites both the header and the footer, not only the one whose
                    // key changed.
                    this.Translate();
                }
            }
        }

        public String HeaderTranslateKey
        {
            get => iHeaderTranslateKey;

            set
            {
                // Mirrors the footer setter, testing the new header key against the current footer
                // key.
                if (value.IsNullOrEmpty() && FooterTranslateKey.IsNullOrEmpty())
                    unsubcribeLanguageChanged();
                else
                    subcribeLanguageChanged();

                if (!String.Equals(iHeaderTranslateKey, value))
                {
                    iHeaderTranslateKey = value;
                    this.Translate();
                }
            }
        }

        public ListView() : this("Default.ListView.Style")
        {

        }

        public ListView(string style) : base()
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
            // An empty key leaves that header or footer untouched; a non-empty key replaces
            // whatever was there with the translated string.
            if (!HeaderTranslateKey.IsNullOrEmpty())
                this.Header = com.cyrodor.Access.TranslatorUtils.Translator.Translate(HeaderTranslateKey);

            if (!FooterTranslateKey.IsNullOrEmpty())
                this.Footer = com.cyrodor.Access.TranslatorUtils.Translator.Translate(FooterTranslateKey);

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
