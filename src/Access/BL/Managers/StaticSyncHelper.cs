using System.Threading.Tasks;
using AccessControl;
using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Syncs the data that does not change per login (companies, sites, card systems) in the
    /// background, through ApiDispatcher.
    /// </summary>
    public class StaticSyncHelper
    {
        private const string TAG = "StaticSyncHelper";

        public void Sync()
        {
            Cyteno.Core.Extensions.TaskExtensions.Forget(Task.Run(async () =>
            {
                try
                {
                    await ApiDispatcher.SyncCompany();
                    await ApiDispatcher.SyncSite(ManagerRegistry.Users.GetActiveUser(false));
                    await ApiDispatcher.SyncCardSystems();
                }
                catch (System.Exception e)
                {
                    Log.Error(TAG, "static sync: " + e);
                }
            }));
        }
    }
}
