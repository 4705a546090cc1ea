using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Persistence manager for CoreDevice entities; all behaviour comes from GenericManager.
    /// </summary>
    public class CoreDeviceManager : GenericManager<CoreDevice>
    {
        /// <summary>
        /// Stores the core device the server sent with the user.
        /// </summary>
        public Task Sync(CoreDevice coreDevice, CancellationToken cancellationToken = default)
        {
            return Set(coreDevice);
        }
    }
}
