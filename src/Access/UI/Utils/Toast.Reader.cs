using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    public static partial class Toast
    {
        /// <summary>
        /// A warning toast in the reader pages' form (see Error(errorCode, debugLabel, ...)): debugLabel
        /// is its title, time how many seconds it stays; toasts are not kept, so cache and close change
        /// nothing.
        /// </summary>
        public static Task<bool> Warning(int errorCode, string debugLabel, string text, bool cache, bool close, double time)
        {
            return ShowMessage(true, debugLabel, errorCode, true, text, string.Empty, AppMessageTypeSeverity.Warning, time);
        }

        /// <summary>
        /// Removes the toasts that are showing (HideAll).
        /// </summary>
        public static Task<bool> Remove()
        {
            return HideAll();
        }
    }
}
