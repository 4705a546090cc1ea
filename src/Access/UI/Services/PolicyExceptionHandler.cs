using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// Handles a policy the server refused the user by (missing from the first commit; written from
    /// UIService.HandleServerException): a full logout signs the account's users out; otherwise the
    /// handler declines and the privacy handling follows.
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
