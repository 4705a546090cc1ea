using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Access.Sdk;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    /// <summary>
    /// The members AboutPageViewModel.cs reads: the wallet SDK, the stored users and their privacy
    /// consent, the server's policies.
    /// </summary>
    public partial class AboutPageViewModel
    {
        private IWalletSdkService wallet => ServiceLocator.get<IWalletSdkService>();

        private AboutAppContext AppContext { get; } = new AboutAppContext();

        private AboutNetworkClient NetworkClient { get; } = new AboutNetworkClient();

        private void UpdateUserData(IList<User> users)
        {
            UserData = users;
        }
    }

    public class AboutAppContext
    {
        public AboutAccountService AccountService { get; } = new AboutAccountService();

        public AboutAgreementService AgreementService { get; } = new AboutAgreementService();
    }

    public class AboutAccountService
    {
        /// <summary>
        /// The stored users (IUserService.getAll).
        /// </summary>
        public Task<IList<User>> FindUserAsync()
        {
            return ServiceLocator.get<IUserService>().getAll();
        }
    }

    public class AboutAgreementService
    {
        /// <summary>
        /// Asks each of the users' accounts that has not accepted the privacy policy to accept it
        /// (the App's privacy prompt).
        /// </summary>
        public async Task CheckConsentAsync(IList<long> userIds, CancellationToken cancellationToken)
        {
            var accounts = userIds.Select(id => ManagerRegistry.Users.Get(id)?.Account)
                                  .Where(acc => acc != null && !acc.AcceptedPrivacyPolicy)
                                  .GroupBy(acc => acc.ID)
                                  .Select(g => g.First())
                                  .ToList();
            foreach (var account in accounts)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await App.Instance.GetPrivacyPolicyPrompt().Confirm(account, cancellationToken);
            }
        }
    }

    public class AboutNetworkClient
    {
        public AboutNetworkClient Client => this;

        /// <summary>
        /// The privacy policy in force for each stored account, as the server hands it out
        /// (AccountManager.RetrievePrivacyPolicy); an account whose request fails adds none.
        /// </summary>
        public IEnumerable<PrivacyPolicy> GetPrivacyPolicyList()
        {
            var policies = new List<PrivacyPolicy>();
            var accounts = ManagerRegistry.Users.GetAll().Select(u => u.Account).Where(acc => acc != null).GroupBy(acc => acc.ID).Select(g => g.First());
            foreach (var account in accounts)
            {
                try
                {
                    var policy = Task.Run(() => AccountManager.GetInstance().RetrievePrivacyPolicy(account)).Result;
                    if (policy != null)
                    {
                        policy.IsActive = true;
                        policies.Add(policy);
                    }
                }
                catch (System.Exception ex)
                {
                    Cyteno.Core.Services.Log.Exception(nameof(AboutNetworkClient), nameof(GetPrivacyPolicyList), ex);
                }
            }
            return policies;
        }
    }
}
