using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Fetches a company's site: its building systems, synced for the user through
    /// BuildingSystemManager (as ApiDispatcher.SyncSite does), with the site's contact.
    /// </summary>
    public class SiteTransactionApi
    {
        public async Task<Site> Associationfetchsitetransaction(User user, Site site, string contactEmail, string primaryContact)
        {
            var result = site ?? new Site();
            var buildingSystems = await ManagerRegistry.BuildingSystems.SyncAll(user);
            if (buildingSystems != null)
            {
                result.BuildingSystems = buildingSystems;
            }
            result.ContactEmail = contactEmail;
            result.PrimaryContact = primaryContact;
            return result;
        }
    }
}
