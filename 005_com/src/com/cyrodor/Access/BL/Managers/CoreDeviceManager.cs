using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Persistence manager for CoreDevice entities; all behaviour comes from GenericManager.
    /// </summary>
    public class CoreDeviceManager : GenericManager<CoreDevice>
    {
    }
}
