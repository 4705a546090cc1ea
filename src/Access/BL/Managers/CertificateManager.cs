/*
 * Lists and deletes the certificates of a building access through the main client registry's token
 * store. Each call is keyed by the user's account and user IDs plus the building access ID. The
 * first Fetch looks up the active user itself, while the other two methods take the user from the
 * caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    public class CertificateManager : GenericManager<Certificate>
    {
        public async Task<IList<Certificate>> Fetch(BuildingAccess ba)
        {
            User user = GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetTokenStore().List(user.AccountID, user.ID, ba.ID, "");
        }

        public async Task<IList<Certificate>> Fetch(User loggedAccount, BuildingAccess ba)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetTokenStore().List(loggedAccount.AccountID, loggedAccount.ID, ba.ID, "");
        }

        public async Task<bool> Delete(User loggedAccount, BuildingAccess ba, string certificateType)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetTokenStore().Delete(loggedAccount.AccountID, loggedAccount.ID, baID: ba.ID, certificateType: certificateType);
        }
    }
}
