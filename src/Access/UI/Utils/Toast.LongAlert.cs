using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// The long alert the sensor parameter pages show (used by BaseParamsPage): the text as a
    /// warning toast, up for a long toast's time.
    /// </summary>
    public static partial class Toast
    {
        private const double LONG_ALERT_SECONDS = 3.5;

        public static Task<bool> LongAlert(string text)
        {
            return Warning(text, LONG_ALERT_SECONDS);
        }
    }
}
