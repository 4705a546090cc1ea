/*
 * Extends the Forms picker so its Title can come from a translation key, refreshed on each
 * Application.LanguageChanged while the key is non-empty, and adds an alignment setting.
 * Construction applies a style by name, "Default.Picker.Style" by default, and Dispose detaches
 * the handler before calling the doDispose hook.
 */
using System;
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Controls
{
    public class Picker : Xamarin.Forms.Picker, HasTranslate
    {
        private String iTranslateKey;
        private bool iSubscribeLanguageChanged = false;

		/// <summary>
		/// Plain auto-property, not bindable, so styles and bindings cannot set it.
		/// </summary>
		public PickerTextAligment TextAligment
		{
			get;
			set;
		}

		public String TranslateKey
        {
            get => iTranslateKey;

            // Subscription follows the new key before the change check, so repeating the same key
            // neither adds a handler nor translates again.
            set
            {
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

        public Picker() : this("Default.Picker.Style")
        {

        }

        public Picker(string style) : base()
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
            // Only Title is translated; an empty key leaves the current title in place.
            if (!TranslateKey.IsNullOrEmpty())
                this.Title = Translator.Translate(TranslateKey);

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
