/*
 * Gives the rest of the app one shared manager object per model type. Each property asks
 * getInstance for its model type, which looks up the manager type in _managerTypes and either
 * returns the instance already held in _instances or creates and stores one, all under _lock.
 * ClearAllCache calls each held manager's clear-cache method by reflection and then forgets the
 * managers, so the next property read builds fresh ones. The offline flag lives on Manager and is
 * only passed through here, and RunFirstime lets callers wait on the user manager's running full
 * sync. The configuration exchanger sits outside this cache in its own Lazy field.
 */
using System;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using Messages;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Events;
namespace Platform
{
    public static class ManagerRegistry
    {
        /// <summary>
        /// Reads and writes the static Manager.Offline, so the flag is held by Manager and not
        /// stored in the registry.
        /// </summary>
        public static bool Offline
        {
            get { return Manager.Offline; }
            set { Manager.Offline = value; }
        }

        /// <summary>
        /// True when the app is set offline, else when the internet cannot be reached.
        /// </summary>
        public static async Task<bool> CheckRunOffline(CancellationToken cancellationToken = default)
        {
            // The || short-circuits: when Offline is already true, no connectivity check is made
            // and the token goes unused; otherwise the result is the negation of the check.
            return Offline || !await ConnectivityChecker.CheckInternetAlive(cancellationToken);
        }

        /// <summary>
        /// Each manager property casts with as, so it yields null if _managerTypes maps its model
        /// type to a manager of another type. A new property needs a matching dictionary entry, or
        /// getInstance throws KeyNotFoundException.
        /// </summary>
        public static AccessReportManager AccessReports
        {
            get { return getInstance<AccessReport>() as AccessReportManager; }
        }

        public static AccessRuleManager AccessRules
        {
            get { return getInstance<AccessRule>() as AccessRuleManager; }
        }

        public static AuthenticateManager Authentication
        {
            get { return getInstance<Account>() as AuthenticateManager; }
        }

        public static BuildingAccessManager BuildingAccesses
        {
            get { return getInstance<BuildingAccess>() as BuildingAccessManager; }
        }

        public static BuildingMapManager BuildingMaps
        {
            get { return getInstance<BuildingMap>() as BuildingMapManager; }
        }

        public static BuildingSystemManager BuildingSystems
        {
            get { return getInstance<BuildingSystem>() as BuildingSystemManager; }
        }

        public static DesFireSync DesFire
        {
            get { return getInstance<DesFireData>() as DesFireSync; }
        }

        public static BleDesFireSync BleDesFire
        {
            get { return getInstance<BleDesFireData>() as BleDesFireSync; }
        }

        public static CardSystemManager CardSystems
        {
            get { return getInstance<CardSystem>() as CardSystemManager; }
        }

        public static CardTypeManager CardTypes
        {
            get { return getInstance<CardType>() as CardTypeManager; }
        }

        public static CertificateManager Certificates
        {
            get { return getInstance<Certificate>() as CertificateManager; }
        }

        public static CompanyManager Companies
        {
            get { return getInstance<Company>() as CompanyManager; }
        }

        public static ContactManager Contacts
        {
            get { return getInstance<Contact>() as ContactManager; }
        }

        public static CrashManager Crashes
        {
            get { return getInstance<Crash>() as CrashManager; }
        }

        public static DeviceInfoManager DeviceInfos
        {
            get { return getInstance<DeviceInfo>() as DeviceInfoManager; }
        }

        public static AppleAccessManager AppleAccesses
        {
            get { return getInstance<AppleAccess>() as AppleAccessManager; }
        }

        public static DeviceSettingsManager DeviceSettings
        {
            get { return getInstance<com.cyrodor.Access.Models.DeviceSettings>() as DeviceSettingsManager; }
        }

        public static FirmwareManager Firmwares
        {
            get { return getInstance<com.cyrodor.Access.Models.Firmware>() as FirmwareManager; }
        }

        public static LicenseAgreementManager LicenseAgreements
        {
            get { return getInstance<LicenseAgreement>() as LicenseAgreementManager; }
        }

        public static MediaFileManager MediaFiles
        {
            get { return getInstance<MediaFile>() as MediaFileManager; }
        }

        public static NotificationRuleManager NotificationRules
        {
            get { return getInstance<NotificationRule>() as NotificationRuleManager; }
        }

        public static ReaderManager Readers
        {
            get { return getInstance<Reader>() as ReaderManager; }
        }

        /// <summary>
        /// Lazy in its default mode builds the CardReaderManager once, on the first ConfigExchanger
        /// call, even when threads race. ClearAllCache does not touch it, so the same exchanger is
        /// kept for the life of the process.
        /// </summary>
        private static readonly Lazy<IAuthV2Flow> configExchanger = new Lazy<IAuthV2Flow>(() => new global::AuthV2Bridge.CardReaderManager());

        /// <summary>
        /// The management service's exchanger that a reader configuration starts and stops its
        /// session on (one, shared).
        /// </summary>
        public static IAuthV2Flow ConfigExchanger()
        {
            return configExchanger.Value;
        }

        public static RangeAdjustManager RangeAdjusts
        {
            get { return getInstance<RangeAdjust>() as RangeAdjustManager; }
        }

        public static UserManager Users
        {
            get { return getInstance<User>() as UserManager; }
        }

        public static WalletSettingManager WalletSettings
        {
            get { return getInstance<WalletSetting>() as WalletSettingManager; }
        }

        public static CredentialSettingManager WalletCredentialSettings
        {
            get { return getInstance<WalletCredentialSetting>() as CredentialSettingManager; }
        }

        public static CoreDeviceManager CoreDevices
        {
            get { return getInstance<CoreDevice>() as CoreDeviceManager; }
        }

        public static FilterManager Filters
        {
            get { return getInstance<BaseFilterInfo>() as FilterManager; }
        }

        public static ApiEventManager ApiEvents
        {
            get { return getInstance<ApiEventStats>() as ApiEventManager; }
        }

        public static BleEventManager BleEvents
        {
            get { return getInstance<BleEventStats>() as BleEventManager; }
        }

        public static AppUiEventManager AppUiEvents
        {
            get { return getInstance<EventStats>() as AppUiEventManager; }
        }

        /// <summary>
        /// Returns the held manager for model type T, creating it on the first request; the created
        /// object's type comes from _managerTypes, not from T. The whole lookup and creation run
        /// inside _lock, so two threads asking at once get the same instance. Monitor locks are
        /// reentrant, so a manager constructor that reads another registry property on the same
        /// thread does not block.
        /// </summary>
        public static object getInstance<T>() where T : Identity, new()
        {
            lock (_lock)
            {
                // Indexing throws KeyNotFoundException for a T with no entry in _managerTypes.
                var managerType = _managerTypes[typeof(T)];
                object manager = _instances.Where(x => x.GetType() == managerType).FirstOrDefault() as Manager;
                if (manager == null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // manager type. The new instance is added before the lock is released, so
                    // later calls find it.
                    manager = Activator.CreateInstance(managerType);
                    _instances.Add(manager);
                }
                return manager;
            }
        }

        /// <summary>
        /// Lets every held manager drop its cached data, then empties the registry so that later
        /// reads create new managers. Managers handed out earlier remain separate objects that are
        /// no longer tracked here.
        /// </summary>
        public static void ClearAllCache()
        {
            lock (_lock)
            {
                for (int i = 0; i < _instances.Count; i++)
                {
                    var manager = _instances[i];
                    // The method is looked up among public methods by the name in
                    // LogMessages.ClearCacheMethodName; managers without it are skipped.
                    var clearMethod = manager.GetType().GetMethod(LogMessages.ClearCacheMethodName);
                    if (clearMethod != null)
                    {
                        // It is invoked with no arguments, so the method must take none. An
                        // exception it throws comes out wrapped in TargetInvocationException and
                        // leaves the rest of the loop and the Clear below unrun.
                        clearMethod.Invoke(manager, null);
                    }
                }
                _instances.Clear();
            }
        }

        /// <summary>
        /// Maps each model type to the manager type that getInstance creates for it; each property
        /// getter's cast must agree with its entry here.
        /// </summary>
        private static readonly IDictionary<Type, Type> _managerTypes = new Dictionary<Type, Type>()
        {
            { typeof(AccessReport), typeof(AccessReportManager) },
            { typeof(AccessRule), typeof(AccessRuleManager) },
            { typeof(Account), typeof(AuthenticateManager) },
            { typeof(BuildingAccess), typeof(BuildingAccessManager) },
            { typeof(BuildingMap), typeof(BuildingMapManager) },
            { typeof(BuildingSystem), typeof(BuildingSystemManager) },
            { typeof(CardSystem), typeof(CardSystemManager) },
            { typeof(CardType), typeof(CardTypeManager) },
            { typeof(Certificate), typeof(CertificateManager) },
            { typeof(Company), typeof(CompanyManager) },
            { typeof(Contact), typeof(ContactManager) },
            { typeof(Crash), typeof(CrashManager) },
            { typeof(DeviceInfo), typeof(DeviceInfoManager) },
            { typeof(AppleAccess), typeof(AppleAccessManager) },
            { typeof(com.cyrodor.Access.Models.DeviceSettings), typeof(DeviceSettingsManager) },
            { typeof(com.cyrodor.Access.Models.Firmware), typeof(FirmwareManager) },
            { typeof(LicenseAgreement), typeof(LicenseAgreementManager) },
            { typeof(MediaFile), typeof(MediaFileManager) },
            { typeof(NotificationRule), typeof(NotificationRuleManager) },
            { typeof(Reader), typeof(ReaderManager) },
            { typeof(RangeAdjust), typeof(RangeAdjustManager) },
            { typeof(User), typeof(UserManager) },
            { typeof(CoreDevice), typeof(CoreDeviceManager) },
            { typeof(BaseFilterInfo), typeof(FilterManager) },
            { typeof(DesFireData), typeof(DesFireSync) },
            { typeof(BleDesFireData), typeof(BleDesFireSync) },
            { typeof(WalletSetting), typeof(WalletSettingManager) },
            { typeof(WalletCredentialSetting), typeof(CredentialSettingManager) },
            { typeof(ApiEventStats), typeof(ApiEventManager) },
            { typeof(BleEventStats), typeof(BleEventManager) },
            { typeof(EventStats), typeof(AppUiEventManager) }
        };
        /// <summary>
        /// Guards _instances for both getInstance and ClearAllCache, so a clear cannot interleave
        /// with a lookup or a creation.
        /// </summary>
        private static readonly object _lock = new object();
        private static readonly IList<object> _instances = new List<object>();

        /// <summary>
        /// On a first load: waits for the full sync that is running
        /// (UserManager.SyncAllCompletionTask) and gives true when it stored the user's data, so
        /// the stored data is used; false when no full sync runs.
        /// </summary>
        public static async Task<bool> RunFirstime(CancellationToken cancellationToken = default)
        {
            // Null means no full sync is running, so there is nothing to wait for.
            var firstSync = Users.SyncAllCompletionTask;
            if (firstSync == null)
            {
                return false;
            }
            // WaitAsync stops only this wait when the token is cancelled, throwing
            // OperationCanceledException; the sync itself keeps running. The bool returned is
            // whatever the sync completed with.
            return await firstSync.Task.WaitAsync(cancellationToken);
        }
    }
}
