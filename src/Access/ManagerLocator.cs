using com.cyrodor.Access.BL.Managers;
using Platform;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The managers as the sensor configuration sections name them (ManagerLocator.Get...Manager()):
    /// the ones ManagerRegistry holds.
    /// </summary>
    public static class ManagerLocator
    {
        /// <summary>
        /// The organisation's card systems, which map a card system to its building system
        /// (GetBuildingSystemId).
        /// </summary>
        public static CardSystemManager GetOrganizationManager()
        {
            return ManagerRegistry.CardSystems;
        }

        public static BuildingSystemManager GetBuildingSystemManager()
        {
            return ManagerRegistry.BuildingSystems;
        }

        /// <summary>
        /// The stored users (A.ErrorHandler: ManagerLocator.UserManager()).
        /// </summary>
        public static UserManager UserManager()
        {
            return ManagerRegistry.Users;
        }
    }
}
