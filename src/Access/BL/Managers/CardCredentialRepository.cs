using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using App.Auth;
using com.cyrodor.Access.BL.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The stored card credentials, and those of an EcoBadge at the server (UserApiClient).
    /// </summary>
    public class CardCredentialRepository : UnitOfWorkRepository<CardCredential>
    {
        /// <summary>
        /// The credentials the server keeps for the EcoBadge serial, asked as the active user.
        /// </summary>
        public Task<IList<CardCredential>> GetRemote(string ecoBadgeSerial)
        {
            return ClientRegistry.GetOrRegisterMain().GetAuthService().FetchEcoBadgeCredential(AppState.Get().GetActiveUser(false), ecoBadgeSerial);
        }
    }
}
