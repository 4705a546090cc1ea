using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Platform;

namespace AccessControl {
    /// <summary>
    /// Keeps the account tokens the server client hands over, on the stored users of that account.
    /// </summary>
    public partial class UserTokenService {
        /// <summary>
        /// Stores the new account token on each stored user of the account; false when there is none.
        /// </summary>
        public async Task<bool> UpdateToken(long accountId, string token) {
            var users = ManagerRegistry.Users.GetAll(u => u.AccountID == accountId && u.Account != null);
            foreach (var user in users) {
                user.Account.RegistrationToken = token;
                await ManagerRegistry.Users.Set(user);
            }
            return users.Count > 0;
        }

        /// <summary>
        /// The user token of a stored user of the account, null when none has one.
        /// </summary>
        public Task<string> RetrieveUserTokenForAccount(long accountId) {
            var user = ManagerRegistry.Users.GetAll(u => u.AccountID == accountId && !u.Token.IsNullOrEmpty()).FirstOrDefault();
            return Task.FromResult(user?.Token);
        }
    }
}
