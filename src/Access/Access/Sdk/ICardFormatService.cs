using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace Access.Sdk
{
    public interface ICardFormatService : ISessionService
    {
        /// <summary>
        /// Results are keyed by long ID; useLocal reads stored data instead of fetching it again.
        /// </summary>
        Task<IDictionary<long, CardFormat>> getCardFormats(User user, bool useLocal = false, ulong sessionID = 0);
    }
}
