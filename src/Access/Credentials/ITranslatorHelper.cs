namespace Credentials
{
    /// <summary>
    /// Turns translation keys into display text.
    /// </summary>
    public interface ITranslatorHelper
    {
        string Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY key);
        string TranslateKeyString(string key);
    }
}
