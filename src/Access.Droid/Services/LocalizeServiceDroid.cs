using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// The device's language ("en") and locale ("en_US"), which Translator resolves.
    /// </summary>
    public class LocalizeServiceDroid : LocalizeImpl
    {
        protected override string doGetLanguage()
        {
            return Java.Util.Locale.Default.Language;
        }

        protected override string doGetLocale()
        {
            return Java.Util.Locale.Default.ToString();
        }
    }
}
