/*
 * Looks up localized text in the TranslationData resources, using the language from a
 * LocalizeService that is fetched from Xamarin.Forms' DependencyService and cached. Keys are
 * normalized before lookup, and InitLanguage sets the resource culture from the current language.
 */
using com.cyrodor.Access.TranslatorUtils.Resources;
using System.Globalization;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.TranslatorUtils
{
    public static class Translator
    {
        /// <summary>
        /// Cached service instance, filled on first access of Service.
        /// </summary>
        private static LocalizeService iService;
        public static string Language
        {
            get => Service.Language();
        }

        public static string Locale
        {
            get => Service.Locale();
        }

        public static void InitLanguage()
        {
            TranslationData.Culture = new CultureInfo(Language);
        }

        private static LocalizeService Service
        {
            get
            {
                if (iService == null)
                {
                    iService = DependencyService.Get<LocalizeService>();
                }
                return iService;
            }
        }

        private static string doTranslate(string language, string key)
        {
            if (key.IsNullOrEmpty())
                return "";

            // Dots become underscores and letters are upper-cased, so "menu.title" is looked up as
            // "MENU_TITLE".
            string lowerKey = key.Replace(".", "_").ToUpper();
            // A missing resource returns the original key, not null, so callers always get
            // displayable text.
            return TranslationData.ResourceManager.GetString(lowerKey, new CultureInfo(language)) ?? key;
        }

        public static string Translate(string key)
        {
            return doTranslate(Language, key);
        }
        public static string Translate(string language, string key)
        {
            return doTranslate(language, key);
        }

        /// <summary>
        /// The key's text in the current language, as Translate gives it.
        /// </summary>
        public static string Get(string key)
        {
            return Translate(key);
        }

        public static bool HasKey(string key)
        {
            // Same key normalization as doTranslate, but with no null or empty check before
            // Replace.
            var lowerKey = key.Replace(".", "_").ToUpper();
            return TranslationData.ResourceManager.GetString(lowerKey, new CultureInfo(Language)) != null;
        }
    }
}
