using com.cyrodor.Access.Helper;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace AccessUtilities
{
    /// <summary>
    /// Translates a key through the app's translation resources; a key with no entry comes back
    /// as itself.
    /// </summary>
    public class ResourceTranslator : ITranslator
    {
        public string Translate(TRANSLATOR_KEY key)
        {
            return TranslateKeyString(key.ToString());
        }

        public string TranslateKeyString(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return key;
            }
            return TranslationData.ResourceManager.GetString(key, TranslationData.Culture) ?? key;
        }
    }
}
