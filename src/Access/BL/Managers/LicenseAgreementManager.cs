/*
 * Serves license agreements from local storage, fetching from the server only when the key is not
 * stored yet, and removes an agreement only when no building system still refers to it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Newtonsoft.Json;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class LicenseAgreementManager : GenericManager<LicenseAgreement>
    {
        public LicenseAgreementManager() : base() { }

        /// <summary>
        /// Local lookup first; on a miss the agreement is fetched and, if the server returns one,
        /// passed to Set.
        /// </summary>
        public async Task<LicenseAgreement> GetOrFetch(long bsLicenseAgreementKey, long userId = -1)
        {
            LicenseAgreement lic = await GetAsync(bsLicenseAgreementKey);
            if (lic != null)
            {
                return lic;
            }

            lic = await Fetch(bsLicenseAgreementKey, userId);

            if (lic != null)
            {
                Set(lic);
            }

            return lic;
        }

        private async Task<LicenseAgreement> Fetch(long licenseAgreementKey, long userId)
        {
            // A positive userId selects that user; the default -1 or any value of zero or below
            // uses the active user.
            User user = userId > 0 ? ManagerRegistry.Users.Get(userId) : GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetResourceLoader().Get(user.AccountID, user.ID, licenseAgreementKey);
        }

        public bool CheckDelete(long id)
        {
            // Deletes only when no building system has this key as its LicenseAgreementKey, and
            // reports whether it deleted.
            IList<BuildingSystem> entities = ManagerRegistry.BuildingSystems.GetAll(arg => arg.LicenseAgreementKey == id);
            if (entities == null || entities.Count == 0)
            {
                Delete(id);
                return true;
            }
            return false;
        }

    }
}
