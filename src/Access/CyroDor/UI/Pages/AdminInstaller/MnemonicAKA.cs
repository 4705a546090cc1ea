using System.Threading.Tasks;
using Xamarin.Essentials;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The wait, in seconds, before keys are programmed into a reader or it is reset (kept in the
    /// app's preferences; 0, no wait, until one is set).
    /// </summary>
    public static class MnemonicAKA
    {
        public const string PROGRAM_DELAY_KEY = "PROGRAM_DELAY";

        public static Task<long> getProgramDelay()
        {
            return Task.FromResult(Preferences.Get(PROGRAM_DELAY_KEY, 0L));
        }
    }
}
