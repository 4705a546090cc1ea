/*
 * Fetches the companies for the logged-in account through the sync API, filters them by acceptance
 * status and allowed login type, and turns them into Organization records with a display status
 * label. Each record that has a logo URL then gets its own guarded task, which downloads the logo
 * and replaces Image with the local file path. Every public operation wraps its work in
 * RunGuardedAsync, passing the caller's callback and the method name. State shared across calls is
 * the label map and the callback set through Callback, which is read when each logo download
 * finishes.
 */
using App.Access;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Account = com.cyrodor.Access.Models.Account;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace App.Logging
{
    /// <summary>
    /// Lazily created singleton that turns companies into organizations, adding status labels and
    /// downloaded logos. Results are pushed through callbacks, not returned: the list and the
    /// invitation answer through the caller's, the logos through the one set with Callback.
    /// </summary>
    public class OrganizationService : SecureWalletBase
    {
        /// <summary>
        /// Maps each acceptance status to its display text; LoadCompanies falls back to the
        /// ACCEPTED text for any status not in this map.
        /// </summary>
        private IDictionary<AcceptanceStatus, string> acceptanceStatusLabels;
        /// <summary>
        /// Receives the per-organization logo reports from LoadLogo. It is read through GetCallback
        /// at the moment each download finishes, so changing it mid-load redirects the remaining
        /// reports.
        /// </summary>
        private Action<String> callback;
        private const string EmptyLogoFileName = "empty_logo.png";

        /// <summary>
        /// Lazy creation is not locked, so two threads calling GetInstance at once can each build an
        /// instance.
        /// </summary>
        private static OrganizationService instance;

        public Action<String> GetCallback()
        {
            return callback;
        }

        public Action<String> Callback
        {
            set
            {
                callback = value;
            }
        }

        private OrganizationService()
        {
            acceptanceStatusLabels = new Dictionary<AcceptanceStatus, string>()
            {
                { AcceptanceStatus.PENDING_ACCEPTANCE, StringTable.GetString155() },
                { AcceptanceStatus.ACCEPTED, StringTable.GetString156() },
                { AcceptanceStatus.NON_ACCEPTED, StringTable.GetString157() },
                { AcceptanceStatus.NONE, StringTable.GetString158() }
            };
            scopeName = GetType().Name;
        }

        public static OrganizationService GetInstance()
        {
            if (instance == null)
            {
                instance = new OrganizationService();
            }

            return instance;
        }

        /// <summary>
        /// Reports success for any flag values, so no prerequisite ever blocks this service.
        /// </summary>
        protected override SWDKErrorCode CheckPrerequisites(bool first = false, bool second = false)
        {
            return SWDKErrorCode.SUCCESS;
        }

        /// <summary>
        /// When the server list is non-empty and has no -1 entry, a -1 placeholder is appended if
        /// validateAccountV1 returns null. When the list is null or empty, a one-element list with
        /// ID -100 is returned instead. For example, three companies plus a null validation give
        /// four entries, the last with ID -1.
        /// </summary>
        private async Task<IList<Company>> GetCompaniesAsync(Account account, CancellationToken cancellationToken = default(CancellationToken))
        {
            IList<Company> list;
            list = await SyncService.GetSyncApi().getAllCompanies(true, true, StringTable.GetString215(), default(CancellationToken));
            if (list != null && list.Count > 0)
            {
                // An existing -1 entry returns early, so a second placeholder is never added.
                if (list.Any((Company company) => company.ID == -1))
                {
                    return list;
                }
                if (await SyncService.GetSyncApi().validateAccountV1(StringTable.GetString215(), default(CancellationToken)) == null)
                {
                    list.Add(new Company
                    {
                        ID = -1L
                    });
                }
                return list;
            }
            return new List<Company>(new Company[1]
            {
                new Company()
                {
                    ID = -100L
                }
            });
        }

        /// <summary>
        /// Forwards both reader values to confirmCredentialUsage. The caller's callback goes only
        /// to RunGuardedAsync; no explicit result is reported here.
        /// </summary>
        public void SyncReaders(long readerId, IList<long> readerIds, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod()?.Name;
            RunGuardedAsync(async delegate
            {
                await SyncService.GetSyncApi().confirmCredentialUsage(readerId, readerIds, StringTable.GetString215());
            }, callback, methodName, false, false);
        }

        public void LoadCompanies(string companyId, Action<string> callback, bool filterEnabled = true)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async delegate
            {
                Account account = SyncService.GetSyncApi().loggedInAccount();
                // With filterEnabled false, every company passes, including the -1 placeholder.
                // Otherwise a company must not be the placeholder, must have a status other than
                // NONE, and must allow the account's login type. For example, a Google account and
                // a PENDING_ACCEPTANCE company with GoogleOAuth2Allowed true is kept, while the
                // same company with status NONE is dropped.
                Func<Company, bool> isVisible = delegate (Company company)
                {
                    if (!filterEnabled)
                    {
                        return true;
                    }
                    bool notPlaceholder = company.ID != -1;
                    // The second condition is already covered by the first, so this is true for
                    // every status except NONE.
                    bool hasAcceptanceStatus = company.UserAcceptanceStatus != AcceptanceStatus.NONE || company.UserAcceptanceStatus == AcceptanceStatus.ACCEPTED;
                    bool basicAllowed = (account.LoginType == LoginType.Basic || account.LoginType == LoginType.Basic) && company.BasicAuthAllowed == true;
                    bool googleAllowed = (account.LoginType == LoginType.Google || account.LoginType == LoginType.Google) && company.GoogleOAuth2Allowed == true;
                    // OAuth logins are checked against the company's SAML flag.
                    bool samlAllowed = account.LoginType == LoginType.OAuth && company.SamlOAuth2Allowed == true;
                    bool loginAllowed = basicAllowed || googleAllowed || samlAllowed;
                    return notPlaceholder && hasAcceptanceStatus && loginAllowed;
                };
                // The returned list may hold the -1 or -100 marker entries; only -1 is removed by
                // the filter.
                IList<Company> companies = await GetCompaniesAsync(account);
                List<Organization> organizations = companies.Where(isVisible).Select((Company company) => new Organization
                {
                    Id = company.ID.ToString(),
                    Name = company.Name,
                    Status = (acceptanceStatusLabels.ContainsKey(company.UserAcceptanceStatus) ? acceptanceStatusLabels[company.UserAcceptanceStatus] : StringTable.GetString156()),
                    Image = company.LogoUrl,
                    HasReachedLimit = (company.UserDeviceStatus?.HasReachedLimit == true)
                }).ToList();
                // LoadLogo changes Image on these same Organization objects, so the objects
                // already reported are updated in place.
                foreach (Organization organization in organizations)
                {
                    LoadLogo(organization.Id, organization, callback);
                }
                // The list goes to the caller's callback; the callback set through Callback only
                // gets the logo reports.
                ReportErrorWithOptions(organizations, callback, methodName, false);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// A null or empty Image returns at once, and nothing is reported for that organization.
        /// </summary>
        private void LoadLogo(string companyId, Organization organization, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            string logoUrl = organization.Image;
            if (string.IsNullOrEmpty(logoUrl))
            {
                return;
            }
            RunGuardedAsync(async delegate
            {
                SyncRequest request = new SyncRequest();
                request.SetFileName(logoUrl);
                request.SetUseLocal(true);
                // The account ID comes from companyId, which LoadCompanies builds from the numeric
                // company ID, so the conversion receives digits.
                request.SetAccountId(Convert.ToInt64(companyId));
                request.SetIsLogo(true);
                MediaFile file = await SyncService.GetSyncApi().Sync(request, false, StringTable.GetString215(), true, default(CancellationToken));
                // If Sync returns no file, Image keeps the original URL, so the report still
                // carries a usable image reference.
                organization.Image = file != null ? file.GetFullPath() : logoUrl;
                // The result goes to the Callback property's value, while the caller's callback is
                // handed only to RunGuardedAsync.
                ReportErrorWithOptions(organization, GetCallback(), methodName, false);
            }, callback, methodName, false, false);
        }

        public void UpdateCompany(string key, string payload, bool forceRefresh, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async delegate
            {
                // Passes both the Callback property's value and the caller's callback, together
                // with payload and forceRefresh, into the confirmCredentialUsage overload.
                await SyncService.GetSyncApi().confirmCredentialUsage(GetCallback(), payload, forceRefresh, StringTable.GetString215(), callback, isCompleted: true, default(CancellationToken));
            }, callback, methodName, false, false);
        }
    }
}
