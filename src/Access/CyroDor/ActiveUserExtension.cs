using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor
{
    /// <summary>
    /// The signed-in user as the CyroDor pages and sensor sections read it through
    /// this.GetActiveUser(): the user manager's active user.
    /// </summary>
    public static class ActiveUserExtension
    {
        public static User GetActiveUser(this Element element)
        {
            return global::Platform.ManagerRegistry.Users.GetActiveUser(false);
        }

        /// <summary>
        /// The signed-in user as VirtualWalletParamsPage reads it through this.AuthenticatedUser(): the
        /// user manager's active user; none signed in throws (the page reports it as user data it cannot get).
        /// </summary>
        public static User AuthenticatedUser(this Element element)
        {
            return global::Platform.ManagerRegistry.Users.GetActiveUser(true);
        }
    }
}
