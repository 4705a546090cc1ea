/*
 * Button that can show translated text. Setting a translation key subscribes it to the
 * application's language-changed event and fills Text through the translator, then refreshes again
 * on each later language change. Subclasses hook in through doTranslate, which runs after every
 * translation, and doDispose, which Dispose calls after the handler is detached. The class also
 * adds bindable FitSize and TextAlignment properties.
 */
using com.cyrodor.Access.TranslatorUtils;
using System;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Controls {
    public class Button : XF.Button, HasTranslate {

        /// <summary>
        /// Key passed to Translator.Translate; while it is empty, Translate leaves Text as it was
        /// set directly.
        /// </summary>
        private string iTranslateKey;

        /// <summary>
        /// True while triggerTranslate is attached to Application.LanguageChanged, so the handler
        /// is never added or removed twice.
        /// </summary>
        private bool iSubscribeLanguageChanged;

        public string TranslateKey {
            get {
                return iTranslateKey;
            }
            set {
                // Subscription is adjusted before the equality check, so even reassigning the same
                // key re-syncs the handler with whether a key is present.
                if(value.IsNullOrEmpty()) {
                    unsubcribeLanguageChanged();

                } else {
                    subcribeLanguageChanged();
                }
                // Translation runs only when the key actually changes; setting "k" twice
                // translates once.
                if(!string.Equals(iTranslateKey, value)) {
                    iTranslateKey = value;
                    Translate();
                }
            }
        }

        public static readonly BindableProperty FitSizeProperty =
            BindableProperty.Create(nameof(FitSize), typeof(bool), typeof(Button));

        /// <summary>
        /// The chained constructor already sets TextAlignment, so Center is assigned twice here.
        /// </summary>
        public Button() : this("Default.Button.Style") {
            TextAlignment = TextAlignment.Center;
        }
        public Button(string style) {
            Style = Application.GetResource<Style>(style);
            TextAlignment = TextAlignment.Center;
        }

        /// <summary>
        /// Detaches from the language event before subclass cleanup, so a disposed button is not
        /// re-translated on a later language change.
        /// </summary>
        public void Dispose() {
            unsubcribeLanguageChanged();
            doDispose();
        }

        protected virtual void doDispose() { }

        protected virtual void doTranslate() { }

        private void subcribeLanguageChanged() {
            if(!iSubscribeLanguageChanged) {
                Application.LanguageChanged += triggerTranslate;
                iSubscribeLanguageChanged = true;
            }
        }

        /// <summary>
        /// doTranslate runs even when no key is set, so subclasses are notified on every call.
        /// </summary>
        public void Translate() {
            if(!TranslateKey.IsNullOrEmpty()) {
                Text = Translator.Translate(TranslateKey);
            }
            doTranslate();
        }

        private void triggerTranslate(object sender, EventArgs e) {
            Translate();
        }

        private void unsubcribeLanguageChanged() {
            if(iSubscribeLanguageChanged) {
                Application.LanguageChanged -= triggerTranslate;
                iSubscribeLanguageChanged = false;
            }
        }

        public bool FitSize {
            get {
                return (bool)GetValue(FitSizeProperty);
            }
            set {
                SetValue(FitSizeProperty, value);
            }
        }

        private static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(Button));

        public TextAlignment TextAlignment {
            get {
                return (TextAlignment)GetValue(TextAlignmentProperty);
            }
            set {
                SetValue(TextAlignmentProperty, value);
            }
        }
    }
}
