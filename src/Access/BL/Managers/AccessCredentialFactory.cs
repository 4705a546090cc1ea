using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Builds a user's wallet credential from the server's building accesses.
    /// </summary>
    public static class AccessCredentialFactory
    {
        /// <summary>
        /// The user's building access at index in the server's list (BuildingAccessManager
        /// .FetchByUser), owned by owner; null when there is none there.
        /// </summary>
        public static async Task<BuildingAccess> FetchFromServer(User user, int index, CredentialOwner owner)
        {
            var accesses = await ManagerRegistry.BuildingAccesses.FetchByUser(user, owner.UserID, user.CompanyID);
            return accesses?.Skip(index).FirstOrDefault();
        }
    }
}
