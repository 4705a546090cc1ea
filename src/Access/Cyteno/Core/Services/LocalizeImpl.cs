/*
 * Base for the platform localization service. Language and Locale forward to protected hooks that
 * throw NotImplementedException until a subclass supplies platform values. doGetTranslationFile
 * has no caller in this class.
 */
using System;

namespace Cyteno.Core.Services
{
    public abstract class LocalizeImpl : LocalizeService
    {
        protected LocalizeImpl() { }

        protected virtual string doGetLanguage()
        {
            throw new NotImplementedException("Please implement doGetLanguage()");
        }

        protected virtual string doGetLocale()
        {
            throw new NotImplementedException("Please implement doGetLocale()");
        }

        protected virtual string doGetTranslationFile(string name)
        {
            throw new NotImplementedException("Please implement doGetTranslationFile()");
        }

        public string Language()
        {
            return doGetLanguage();
        }

        public string Locale()
        {
            return doGetLocale();
        }
    }
}
