/*
 * Logs a user in for an account and company. Authentication is retried when it throws a
 * NetworkException. A user it returns then has its data synced through the session's secondary
 * credentials, and the synced user is returned.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.Models;
using Platform;
using Polly;
using Cyteno.Core.Webs;

namespace AccessControl {
    public class UserLoginService {
        /// <summary>
        /// Passed to RetryAsync, so 3 allows up to four attempts: the first try plus three retries.
        /// </summary>
        private const int UnauthendicatedRetryCounter = 3;

        private ConcurrentStack<AccountCompanies> Requests { get; set; }

        public async Task<User> Login (Account account, Company company, bool syncNotification, CancellationToken cancellationToken = default) {
            // A missing account or company gives null before any authentication or retry.
            if (account == null || company == null) {
                return null;
            }

            User user = null;
            var retryPolicy = Policy
                .Handle<NetworkException>()
                .RetryAsync(UnauthendicatedRetryCounter);

            await retryPolicy.ExecuteAsync(async () => {
                user = await ManagerRegistry.Authentication.SetUser(account, company, null, syncNotification, cancellationToken);
            });

            // When authentication yields null, the sync is skipped and null is returned.
            if (user != null) {
                user = await SessionState.GetInstance().GetSecondaryCredentials().SyncUserData(
                                user, cancellationToken, false, false);
            }

            return user;
        }

        public struct AccountCompanies {
            public Account Account { [Tag] get; set; }

            public IList<Company> Companies { [Tag] get; set; }
        }
    }
}
