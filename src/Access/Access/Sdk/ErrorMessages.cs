using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace Access.Sdk
{
    /// <summary>
    /// The error every message lookup starts from.
    /// </summary>
    public static class ErrorMessage
    {
        public static ErrorCodes defaults() => ErrorCodes.UNKNOWN;
    }

    /// <summary>
    /// The readable message of an error code: its translation when one is named after the code,
    /// else the code's name.
    /// </summary>
    public static class ErrorMessages
    {
        public static string find(ErrorCodes code)
        {
            var name = code.ToString();
            return TranslationData.ResourceManager.GetString(name) ?? name;
        }
    }
}
