using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    // The managers' singleton accessors as the pages call them
    // (WalletCardItemDetailPagePartial calls getInstance()): each hands out the instance that
    // ManagerRegistry keeps.
    public partial class BuildingAccessManager
    {
        public static BuildingAccessManager getInstance()
        {
            return ManagerRegistry.BuildingAccesses;
        }
    }

    public partial class UserManager
    {
        public static UserManager getInstance()
        {
            return ManagerRegistry.Users;
        }
    }
}
