using com.cyrodor.Access.Helper.Models;

namespace com.cyrodor.Access
{
    public static partial class AuthenticationResultExtension
    {
        /// <summary>
        /// The schedule message that stands before each builder's own text. No model in the tree
        /// carries a credential's or reader's schedule (no time window is read from the server or
        /// the reader), so there is no schedule message and each builder's own text is used.
        /// </summary>
        private static string GetSchedule(AuthenticationResult result)
        {
            return null;
        }
    }
}
