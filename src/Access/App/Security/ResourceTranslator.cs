/*
 * Maps translator keys to display text by reading a same-named property of TranslationData,
 * falling back to the key's name; string keys are passed to Translator.Translate.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System.Reflection;
using System.Resources;

namespace App.Security
{
    //Centralized Translator
    public class ResourceTranslator : AccessUtilities.ITranslator
    {
        public string Translate(TRANSLATOR_KEY KeyId)
        {
            // The enum member's name is the property name, so key X reads TranslationData.X.
            var property = typeof(TranslationData).GetProperty(KeyId.ToString(), BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            if (property != null)
            {
                var value = property.GetValue(null);
                if (value != null)
                    return value.ToString();
            }
            // With no such property or a null value, the key's own name is returned.
            return KeyId.ToString();
        }

        public string TranslateKeyString(string KeyId)
        {
            return Translator.Translate(KeyId);
        }
    }
}
