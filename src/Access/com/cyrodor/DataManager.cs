using com.cyrodor.Access.BL.Managers;
using Platform;

namespace com.cyrodor
{
    /// <summary>
    /// The stores as the Apple Access helper names them: each hands out the manager
    /// ManagerRegistry keeps.
    /// </summary>
    public static class DataManager
    {
        public static BuildingAccessManager GetBuildingAccessManager()
        {
            return ManagerRegistry.BuildingAccesses;
        }

        public static UserManager GetUserManager()
        {
            return ManagerRegistry.Users;
        }

        public static MediaFileManager GetMediaManager()
        {
            return ManagerRegistry.MediaFiles;
        }
    }
}
