using System.Threading.Tasks;
using AccessUtilities;
using Platform;

namespace App.Security
{
    /// <summary>
    /// The door step of AccountLoader (used by SyncAndReleaseAsync): an open-door
    /// notification opens the door of its building access.
    /// </summary>
    public partial class AccountLoader
    {
        /// <summary>
        /// Opens the door of the building access with the id at its nearest online reader, as the
        /// push-to-open of the wallet does (DoorAccessService.PushToAuthenticate); an id that is not
        /// stored opens nothing.
        /// </summary>
        private async Task ReleaseAccessAsync(long buildingAccessId)
        {
            var buildingAccess = ManagerRegistry.BuildingAccesses.Get(buildingAccessId);
            if (buildingAccess == null)
            {
                return;
            }
            await DoorAccessService.PushToAuthenticate(buildingAccess);
        }
    }
}
