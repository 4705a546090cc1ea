using AccessUtilities;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The local repositories UserManager reads and clears per account. A record type that a
    /// manager keeps hands on to that manager (ManagerRegistry); the others to their type's
    /// ObjectStore.
    /// </summary>
    public static class UnitOfWork
    {
        public static UnitOfWorkRepository<AccessSettings> AccessSettings { get; } = new UnitOfWorkRepository<AccessSettings>();

        public static UnitOfWorkRepository<Account> Accounts { get; } = new ManagerRepository<Account, ObjectStore<Account>>(() => ManagerRegistry.Authentication);

        public static UnitOfWorkRepository<BuildingAccess> BuildingAccess { get; } = new ManagerRepository<BuildingAccess, ChildStore<BuildingAccess>>(() => ManagerRegistry.BuildingAccesses);

        public static UnitOfWorkRepository<BuildingSystem> BuildingSystems { get; } = new ManagerRepository<BuildingSystem, ChildStore<BuildingSystem>>(() => ManagerRegistry.BuildingSystems);

        public static CardCredentialRepository CardCredentials { get; } = new CardCredentialRepository();

        public static UnitOfWorkRepository<CardSystem> CardSystems { get; } = new ManagerRepository<CardSystem, ChildStore<CardSystem>>(() => ManagerRegistry.CardSystems);

        public static UnitOfWorkRepository<DeviceInfo> DeviceInfo { get; } = new ManagerRepository<DeviceInfo, ObjectStore<DeviceInfo>>(() => ManagerRegistry.DeviceInfos);

        public static UnitOfWorkRepository<ReaderGroup> ReaderGroups { get; } = new UnitOfWorkRepository<ReaderGroup>();

        public static UnitOfWorkRepository<Reader> Readers { get; } = new ManagerRepository<Reader, ChildStore<Reader>>(() => ManagerRegistry.Readers);

        public static UnitOfWorkRepository<User> User { get; } = new ManagerRepository<User, ChildStore<User>>(() => ManagerRegistry.Users);

        public static UnitOfWorkRepository<User2fa> User2fa { get; } = new UnitOfWorkRepository<User2fa>();
    }
}
