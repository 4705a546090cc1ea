using com.cyrodor.Access.Models;
using System.Threading.Tasks;

namespace App.Security
{
    public class AccountLoader
    {
        /// <summary>
        /// Returns whatever account the helper produces; any exception thrown during authentication
        /// propagates to the caller through the await.
        /// </summary>
        private async Task<Account> CreateAccountAsync(string login, long accountId, x authType, string secret)
        {
            Account account = await AccessHelper.AuthenticateAccountAsync(login,
                                                                           accountId,
                                                                           authType,
                                                                           secret);
            return account;
        }
    }
}
