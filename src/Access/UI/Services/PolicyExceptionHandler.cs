using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// Handles a policy the server refused the user by (used by UIService.HandleServerException): a
    /// full logout signs the account's users out; otherwise the handler declines and the privacy
    /// handling follows.
    /// </summary>
    public static class PolicyExceptionHandler
    {
        public static async Task<bool> HandlePolicyException(Policy policy, bool fullLogout)
        {
            if (policy == null || !fullLogout)
            {
                return false;
            }
            await App.Instance.SignOutAccount(policy.GetAccountID());
            return true;
        }
    }
}
