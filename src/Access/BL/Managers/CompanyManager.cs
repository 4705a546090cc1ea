/*
 * Keeps Company records in the local store and fills them from the main client's profile store.
 * Fetch and List download companies and save them with Set. Deleting a company first removes its
 * building maps, then checks its building systems and primary contact for deletion. CheckDelete
 * deletes a company only when no stored user belongs to it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public class CompanyManager : GenericManager<Company>
    {
        public CompanyManager() : base() { }

        private const long ADMIN_COMPANY_ID = -1; // lets keep it -1 for User interface stuff

        public Company GetSystemOrganization()
        {
            // A new object is built on each call and is not saved by this method; all three
            // sign-in flags are enabled.
            var systemOrganization = new Company
            {
                ID = -2, // for now keep it negative. Using a positive number will cause sync issues
                Name = "System",
                Selected = false,
                Address = new Address { Address1 = "Cyrodor System Administrator" },
                GoogleOAuth2Allowed = true,
                BasicAuthAllowed = true,
                SamlOAuth2Allowed = true,
            };

            return systemOrganization;
        }

        public async Task<Company> SetCompanyValue(Company company)
        {          
            // The wallet setting is saved through its own manager before the company, and only
            // when present.
            if(company.WalletSetting != null)
            {
                await ManagerRegistry.WalletSettings.Set(company.WalletSetting);
            }
            return await Set(company);
        }

        /// <summary>
        /// Check whether the company is empty or not. If so, company will be deleted
        /// </summary>
        /// <param name="id">Company ID</param>
        public bool CheckDelete(long id)
        {
            // No data
            if (id <= 0)
            {
                // Zero and negative IDs, such as the system organization's -2, are never deleted
                // here.
                return false;
            }

            // Check if any user belongs to the company
            IList<User> users = ManagerRegistry.Users.ListByCompany(id);
            // A null list counts as no users; e.g. ID 5 with no stored users is deleted and true
            // is returned.
            if (users == null || users.Count == 0)
            {
                Delete(id);
                return true;
            }
            return false;
        }

        protected override void doBeforeDelete(long id)
        {
            ManagerRegistry.BuildingMaps.DeleteByCompany(id);
        }

        /// <summary>
        /// The primary contact goes to ContactManager.CheckDelete after this company is gone, so it
        /// is deleted unless a building system or another company still names it.
        /// </summary>
        protected override void doAfterDelete(Company obj)
        {
            base.doAfterDelete(obj);
            //Delete BuildingSystem
            if (obj != null && obj.BuildingSystems != null)
            {
                foreach (BuildingSystem bs in obj.BuildingSystems)
                {
                    ManagerRegistry.BuildingSystems.CheckDelete(bs);
                }
            }

            if (obj != null)
            {
                ManagerRegistry.Contacts.CheckDelete(obj.PrimaryContactID);
            }
        }

        /// <summary>
        /// Fetch new Company call from the server and set it into database
        /// </summary>
        public async Task<Company> Fetch(CancellationToken cancellationToken = default)
        {
            // The active user's own company is requested; a non-null result is saved locally
            // before it is returned.
            User user = GetActiveUser(true);
            var ares = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().Get(user.AccountID, user.ID, user.CompanyID, cancellationToken);
            if (ares != null)
            {
                await Set(ares);
            }
            return ares;
        }

        public async Task<UniversalInformation> FetchUniversalOrgInfo(User user, CancellationToken cancellationToken = default)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().FetchUniversalOrgInfo(user.AccountID, user.ID, cancellationToken);
        }

        public async Task<Company> Fetch(User user, long companyId)
        {
            // Scans all of the account's companies for companyId; if none matches, null is
            // returned and nothing is saved.
            var companies = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().ListByAccount(user.AccountID);

            for (int i = 0; i < companies.Count; i++)
            {
                var temp = companies[i];

                if (temp.ID != companyId)
                    continue;

                // Check if Company already exist
                var ares = Get(temp.ID);
                // A stored copy passes its Site on, so existing site data is the input to the
                // site-transaction call below.
                if (ares != null)
                {
                    temp.Site = ares.Site;
                }
                // Add Site Transactions
                if (!temp.IsNew())
                {
                    Site s = await apiManager.Associationfetchsitetransaction(user, temp.Site, user.AccountEmail, user.PrimaryContact);

                    temp.Site = s;
                }
                await Set(temp);
                return temp;
            }

            return null;
        }

        virtual public async Task<IList<Company>> List(Account acc, CancellationToken cancellationToken = default, bool includeUniversal = false)
        {
            IList<Company> list = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().ListByAccount(acc.ID, cancellationToken, includeUniversal);
          
            // The IDs of companies that the account's stored users belong to are passed as
            // exclusions to the other overload.
            IList<Company> validCompanies = await List(list, ManagerRegistry.Users.GetAll(arg => arg.AccountID == acc.ID).Select(arg => arg.CompanyID).ToList());

            if (includeUniversal)
            {
                // When universal entries are included, companies with status "D" or already linked
                // are dropped as well.
                validCompanies = validCompanies.Where(arg => !"D".Equals(arg.Status) && arg.UserAcceptanceStatus != AcceptanceStatus.ALREADY_LINKED).ToList();
            }

            return validCompanies;
        }

        /// <summary>
        /// Keeps and saves the companies whose IDs are not in includeCompanies; e.g. IDs 1, 2, 3
        /// with {2} returns 1 and 3. A null list gives an empty result.
        /// </summary>
        public virtual async Task<IList<Company>> List(IList<Company> list, IList<long> includeCompanies)
        {
            IList<Company> resultList = new List<Company>();

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Company company = list[i];
                    var id = company.ID;
                    // If user does not belong to the company, include it
                    if (!includeCompanies.Contains(id))
                    {
                        resultList.Add(company);
                        await Set(company);
                    }
                }
            }

            return resultList;
        }

        public async Task<IList<Tag>> getAllUserTag(User user, CancellationToken cancellationToken = default)
        {
            IList<Tag> tags = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().GetAllUserTag(user.AccountID, user.ID, cancellationToken);
            return tags;
        }

        /// <summary>
        /// The site-transaction calls of Fetch(User, long).
        /// </summary>
        private readonly SiteTransactionApi apiManager = new SiteTransactionApi();
    }
}
