/*
 * Translates text either by a TRANSLATOR_KEY enum value or by a raw key string.
 */
using com.cyrodor.Access.Helper;
namespace AccessUtilities
{
    public interface ITranslator
    {
        string Translate(TRANSLATOR_KEY key);

        string TranslateKeyString(string key);
    }
}
