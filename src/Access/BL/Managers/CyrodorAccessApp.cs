using com.cyrodor.Access.BL.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The app-wide parts the managers reach: the stored AppState, the company security records,
    /// the static-data sync and the device storage.
    /// </summary>
    public class CyrodorAccessApp
    {
        public static CyrodorAccessApp Instance { get; } = new CyrodorAccessApp();

        public AppState AppState
        {
            get { return AppState.Get(); }
        }

        public SecurityManager SecurityManager { get; } = new SecurityManager();

        public StaticSyncHelper StaticSyncHelper { get; } = new StaticSyncHelper();

        public UniversalStorage UniversalStorage { get; } = new UniversalStorage();
    }
}
