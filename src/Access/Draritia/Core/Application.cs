/*
 * Holds app-wide static state: the current theme and an optional language override over
 * Translator.Language. The constructor gets the starting theme from the overridable
 * doInitializeTheme and passes it to SwitchTheme, which rebuilds the shared resource dictionary.
 * ApplyCellTheme later styles cells with the stored theme. A new Language value raises
 * LanguageChanged through ForceTranslate, and OnResume calls SyncTranslate to take up the
 * translator's language.
 */
using System;
using com.cyrodor.Access.TranslatorUtils;
using Xamarin.Forms;

using Cyteno.Core.Extensions;
using Draritia.Core.UI.Themes;
using Draritia.Core.UI.Properties;
using Draritia.Core.UI;

namespace Draritia.Core
{
    public class Application : Xamarin.Forms.Application
    {
        /// <summary>
        /// Empty means no override is set, so Language falls back to Translator.Language.
        /// </summary>
        private static string CurrentLanguage = string.Empty;

        private static Theme CurrentTheme = null;

        public static string Language
        {
            get
            {
                if (CurrentLanguage.IsNullOrEmpty())
                {
                    return Translator.Language;
                }
                return CurrentLanguage;
            }
            set
            {
                // The new value is stored before LanguageChanged fires, so handlers that read
                // Language during the event see the new value.
                if (!string.Equals(CurrentLanguage, value))
                {
                    CurrentLanguage = value;
                    ForceTranslate();

                }
         }
        }

        public static event EventHandler LanguageChanged;

        public static DateTime LastApplyTheme { get; private set; }

        public Application() : base ()
        {
            // doInitializeTheme is virtual and runs here during base construction, so an override
            // executes before the subclass constructor body and can't rely on anything that body
            // sets; a null theme makes SwitchTheme do nothing.
            Initialize();
        }

        public static void ApplyCellTheme<T>(T instance) where T : Xamarin.Forms.Cell, HasStyle
        {
            if (CurrentTheme != null)
            {
                CurrentTheme.SetupCell(instance);
            }
        }

        protected static void AddResource(string key, object value)
        {
            Xamarin.Forms.Application.Current.Resources[key] = value;
        }

        protected static void AddStyle(Xamarin.Forms.Style style)
        {
            Xamarin.Forms.Application.Current.Resources.Add(style);
        }

        protected virtual Theme doInitializeTheme()
        {
            return new Theme();
        }

        /// <summary>
        /// Force update UI
        /// </summary>
        public static void ForceTranslate()
        {
            if (LanguageChanged != null)
            {
                LanguageChanged.Invoke(Xamarin.Forms.Application.Current, EventArgs.Empty);
            }
        }

        protected static T GetCurrent<T>() where T : Application
        {
            if (Xamarin.Forms.Application.Current is T) {
                return (T)Xamarin.Forms.Application.Current;
            }
            return null;
        }

        public static T GetResource<T>(string key) where T : class
        {

            if (Xamarin.Forms.Application.Current.Resources.ContainsKey(key))
            {
                // A missing key yields null, but a value of another type stored under the key
                // makes this cast throw InvalidCastException instead of returning null.
                return (T)Xamarin.Forms.Application.Current.Resources[key];
            }
            return null;

        }

        private void Initialize()
        {
            SwitchTheme(doInitializeTheme());
        }

        protected override void OnResume()
        {
            base.OnResume();
            
            // Sync language
            SyncTranslate();
        }
        public static void SwitchTheme(Theme theme)
        {
            if (theme != null)
            {
                // Replacing the dictionary drops every style and resource added earlier, including
                // ones added through AddResource outside a theme.
                Xamarin.Forms.Application.Current.Resources = new ResourceDictionary();

                // add Implicit style
                var styles = theme.ImplicitStyles;
                if (styles != null && styles.Count > 0)
                {
                    for (int i = 0, count = styles.Count; i < count; i++)
                    {
                        AddStyle(styles[i]);
                    }
                }


                var resources = theme.Resources;
                if (resources != null && resources.Count > 0)
                {
                    foreach (var itemResource in resources)
                    {
                        AddResource(itemResource.Key, itemResource.Value);
                    }
                }
                // Recorded only after both loops finish, so if adding a style or resource throws,
                // CurrentTheme and LastApplyTheme keep the previous theme's values while Resources
                // already holds the partly filled dictionary.
                LastApplyTheme = DateTime.UtcNow;
                CurrentTheme = theme;
            }
        }

        public static void SyncTranslate()
        {
            // Language returns the override when one is set. With an override of "vi" and
            // Translator.Language "en", the two differ, so Language becomes "en" and
            // LanguageChanged fires; with no override both sides read the translator and nothing
            // fires.
            if (!string.Equals(Language, Translator.Language))
            {
                Language = Translator.Language;
            }

        }
    }
}
