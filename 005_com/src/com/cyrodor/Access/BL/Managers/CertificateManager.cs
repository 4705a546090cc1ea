using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Thin wrapper over the API; nothing here touches the local store.
    /// </summary>
    public class CertificateManager : GenericManager<Certificate>
    {
        /// <summary>
        /// Fetches certificates for a building without naming a user account.
        /// </summary>
        public async Task<IList<Certificate>> Fetch(BuildingAccess ba)
        {
            return await apiManager.CertificateFetch(ba);
        }

        public async Task<IList<Certificate>> Fetch(User loggedAccount, BuildingAccess ba)
        {
            return await apiManager.CertificateFetch(loggedAccount, ba);
        }

        /// <summary>
        /// Returns the server's success flag for removing the given certificate type.
        /// </summary>
        public async Task<bool> Delete(User loggedAccount, BuildingAccess ba, string certificateType)
        {
            return await apiManager.CertificateDelete(loggedAccount, ba, certificateType);
        }
    }
}
