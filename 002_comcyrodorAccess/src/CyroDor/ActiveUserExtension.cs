using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor
{
    /// <summary>
    /// The signed-in user as the CyroDor pages and sensor sections read it through this.GetActiveUser()
    /// (missing from the first commit; written from its callers): the user manager's active user.
    /// </summary>
    public static class ActiveUserExtension
    {
        public static User GetActiveUser(this Element element)
        {
            return global::Platform.ManagerRegistry.Users.GetActiveUser(false);
        }
    }
}
