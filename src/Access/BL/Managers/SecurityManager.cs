using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Keeps the security record of each company (CompanySecurity) in its ObjectStore.
    /// </summary>
    public class SecurityManager
    {
        private readonly ObjectStore<CompanySecurity> iStore = new ObjectStore<CompanySecurity>();

        /// <summary>
        /// The stored record with this id, else a new one that carries it.
        /// </summary>
        public CompanySecurity Get(long id)
        {
            return iStore.Get(id) ?? new CompanySecurity { ID = id };
        }

        public Task<CompanySecurity> CreateOrUpdateAsync(CompanySecurity security)
        {
            return iStore.SetAsync(security);
        }
    }
}
