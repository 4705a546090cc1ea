using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    public static partial class Toast
    {
        /// <summary>
        /// An error toast with its code, shown for the given seconds; the exception's message is
        /// the extra description.
        /// </summary>
        public static Task<bool> ErrorWithCode(int errorCode, string title, string description, double hideAfterSeconds, Exception exception = null)
        {
            return Error(errorCode, title, description, true, true, hideAfterSeconds, exception?.Message);
        }

        /// <summary>
        /// An error toast in the reader pages' form: debugLabel is its title, close whether a tap
        /// dismisses it, time how many seconds it stays. Toasts are not kept, so cache changes
        /// nothing.
        /// </summary>
        public static Task<bool> Error(int errorCode, string debugLabel, string text, bool cache, bool close, double time)
        {
            return Error(errorCode, debugLabel, text, true, close, time, null);
        }
    }
}
