/*
 * Manages card-system records: it reads them from a local entity cache, fills in each record's
 * building system and card format on read, and pulls fresh lists from the server according to the
 * user's role. Lookups for a single card system go through GetBuildingSystemId, which uses
 * long.MinValue to mean "not found"; the accessible-ID and existence checks depend on that marker.
 * SyncAll runs the installer pass, which syncs building systems and then card systems, followed by
 * the general-user pass. Both are awaited normally, but at startup they are started in the
 * background and not awaited. Universal card systems are kept in a concurrent dictionary that
 * getUniversals returns at once and refills in the background.
 */
using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.DB.Entity;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Platform;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms.Internals;
using Devices = Cyteno.Core.Services.Device;
using Log = Cyteno.Core.Services.Log;

namespace com.cyrodor.Access.BL.Managers
{
    public class CardSystemManager : BaseGenericManager<CardSystem, ChildStore<CardSystem>>
    {
        /// <summary>
        /// Shared by this manager and the nested service, so both read the same cache.
        /// </summary>
        private readonly IEntityCache<CardSystem, CardSystemEntity> _repository;

        /// <summary>
        /// Used as both the dictionary key and the ID of the synthetic "Receptionist" card system
        /// that getUniversals adds.
        /// </summary>
        public long universalCardSystemId { get; set; } = -1;

        /// <summary>
        /// Keyed by card system ID. Entries are added with TryAdd, so the first entry for an ID
        /// stays and later refills never replace it.
        /// </summary>
        readonly ConcurrentDictionary<long, CardSystem> uniCardSystemList = new ConcurrentDictionary<long, CardSystem>();

        /// <summary>
        /// Set to true by resetUnivesalCacheList; nothing in this class sets it back to false.
        /// </summary>
        private bool needrefreshUnivesalCacheList = false;

        private readonly object Locker = new object();

        public CardSystemManager() : base()
        {
            // The repository wraps the local database singleton.
            _repository = new CardSystemRepository(AccessControl.LocalDatabase.getInstance(), true);

            managerV2Delegate = new CardSystemManagerV2(_repository);
        }

        /// <summary>
        /// Repository service that adds listing card systems by their parent building system.
        /// </summary>
        private class CardSystemManagerV2 : RepositoryServiceBase<CardSystem, CardSystemEntity>
        {
            public CardSystemManagerV2(IEntityCache<CardSystem, CardSystemEntity> repository) : base(repository)
            {
            }

            public override IList<CardSystem> listByParent(long parentId)
            {
                // Reads with no practical limit (int.MaxValue) and matches only on
                // BuildingSystemID.
                return repository.Select(entity => entity.BuildingSystemID == parentId, int.MaxValue, false).ToList();
            }
        }


        /// <summary>
        ///     1. for the system has been input serial and has and a ONE-Time door, all of related card systems should be able to display the unlock button.
        ///     2. allow all CPApp to display card systems of same buildingsystem though they are different company
        /// </summary>
        /// <param name="cardSystemId"></param>
        /// <returns></returns>
        public IList<long> GetAccessibleCardSystemIDs(long cardSystemId)
        {
            // For example, if card system 7 belongs to building system 3, the result holds the IDs
            // of every card system with BuildingSystemID 3, including 7 itself. An unknown ID
            // yields an empty list.
            var buildingSystemId = GetBuildingSystemId(cardSystemId);

            if (buildingSystemId == long.MinValue) return new List<long>();

            // Reads raw entities and keeps only their IDs, so no model is built or enriched
            // through doAfterGet.
            return _repository
                .SelectEntity(cs => cs.BuildingSystemID == buildingSystemId, int.MaxValue)
                .Select(e => e.Id).ToList();
        }

        public IList<long> GetAccessibleCardSystemIDsFromSystem(long systemId)
        {

            // Only negative IDs are rejected; an ID of zero is still queried.
            if (systemId < 0) return new List<long>();

            return _repository
                .SelectEntity(cs => cs.BuildingSystemID == systemId, int.MaxValue)
                .Select(e => e.Id).ToList();
        }

        public long GetBuildingSystemId(long cardSystemId)
        {
            var result = long.MinValue;

            // A cached record is read through the manager's Get; otherwise the raw entity is read.
            // On either path, a null result maps to long.MinValue.
            if (_repository.ExistedInCache(cardSystemId))
            {
                result = Get(cardSystemId)?.BuildingSystemID ?? long.MinValue;
            }
            else
            {
                result = _repository.GetEntity(cardSystemId)?.BuildingSystemID ?? long.MinValue;
            }

            return result;
        }

        
        public bool CheckExisted(long cardSystemId)
        {
            // A stored record whose BuildingSystemID is itself long.MinValue would also report
            // false here.
            return GetBuildingSystemId(cardSystemId) != long.MinValue;
        }

        protected override void doBeforeSet(CardSystem cardSystem)
        {
            base.doBeforeSet(cardSystem);

            // An existing BuildingSystem reference is kept. Only a missing one is looked up in the
            // building-system cache, which is keyed by the ID as a string.
            cardSystem.BuildingSystem = cardSystem.BuildingSystem ?? ManagerRegistry.BuildingSystems.CacheGet($"{cardSystem.BuildingSystemID}");
        }

        protected override CardSystem doAfterGet(CardSystem cardSystem)
        {
            // A null input is passed straight through, so callers may hand over a failed lookup.
            if (cardSystem == null)
                return null;


            var cardFormatId = cardSystem.CardFormatID;
            var buildingSystemId = cardSystem.BuildingSystemID;


            // Both references are filled only when missing. The same instance is changed in place
            // and returned.
            cardSystem.BuildingSystem = cardSystem.BuildingSystem ?? ManagerRegistry.BuildingSystems.CacheGet($"{buildingSystemId}");
            cardSystem.CardFormat = cardSystem.CardFormat ?? GetCardFormat(cardFormatId);


            return cardSystem;
        }

        public static CardFormat GetCardFormat(long cardFormatId)
        {
            // Linear scan over all card types, returning the first format whose ID matches. For
            // example, if format 12 sits in the second card type's list, the loop stops at i = 1.
            var listOfCT = ManagerRegistry.CardTypes.GetAll();

            for (int i = 0, size = listOfCT.Count; i < size; i++)
            {
                var cardFomat = listOfCT[i].CardFormats?.FirstOrDefault(p => p.ID == cardFormatId);
                if (cardFomat != null)
                {
                    // Sets the back-reference on the format object held by that card type's list
                    // before returning it.
                    cardFomat.CardType = listOfCT[i];
                    Log.Privacy(nameof(GetCardFormat), $"GetCardFormat....{cardFormatId}...found card Type {cardFomat.CardType?.ID}");
                    return cardFomat;
                }
            }
            Log.Debug(nameof(GetCardFormat), $"GetCardFormat....{cardFormatId}...not found");
            // Null means no card type holds this format; doAfterGet then leaves CardFormat null.
            return null;
        }

        /// <summary>
        /// Runs synchronously. It deletes only the card systems that this user's building accesses
        /// reference and no other user's do. For example, if user 5 has CS 1 and CS 2 and user 6
        /// has CS 2, only CS 1 is deleted.
        /// </summary>
        public void DeleteByUserAsync(long userId)
        {
            var lisBAcc = ManagerRegistry.BuildingAccesses.GetAll();
            var byUserCardSystemIds = lisBAcc.Where(buildingAccess => buildingAccess.UserID == userId)
                                             .Select(access => access.CardSystemID);

            var allOtherCardSystemIds = lisBAcc.Where(buildingAccess => buildingAccess.UserID != userId)
                                               .Select(access => access.CardSystemID);

            // Except also drops duplicate IDs. The sequence is lazy and is evaluated against the
            // lisBAcc snapshot taken above.
            var deleteCardSystemIds = byUserCardSystemIds.Except(allOtherCardSystemIds);

            DeleteAll(cardSystem => deleteCardSystemIds.Contains(cardSystem.ID));
        }

        public async Task<IEnumerable<CardSystem>> ListByBuildingSystemAsync(long buildingSystemID)
        {
            return await Task.Run(() =>
                {
                    // The filter is built from a one-element array holding the single building
                    // system ID.
                    var queryCsId = new CardSystemFilter(new long[] { buildingSystemID }).Build(false);
                    var lists = _repository.Select(queryCsId, int.MaxValue, false);
                    // Each result is enriched in place, so the returned records carry their
                    // building system and card format.
                    lists.ForEach(item => doAfterGet(item));
                    return lists;
                }
                );
        }

        public async Task<IEnumerable<CardSystem>> ListByCompanyAsync(long companyId)
        {
            return await Task.Run(() =>
                {
                    // Matches on CompanyId with no practical limit; results are enriched the same
                    // way as in the building-system listing.
                    var lists = _repository.Select(cardSystem => cardSystem.CompanyId == companyId, int.MaxValue, false);
                    lists.ForEach(item => doAfterGet(item));
                    return lists;
                }
                );
        }

        public void resetUnivesalCacheList()
        {
            // Returns early without locking once the flag is already set; only the write happens
            // under the lock.
            if (needrefreshUnivesalCacheList)
                return;

            lock (Locker)
            {
                needrefreshUnivesalCacheList = true;
            }
        }

        public IEnumerable<CardSystem> getUniversals()
        {
            try
            {
                // ConcurrentDictionary.Values returns a snapshot. Callers get whatever earlier
                // refills stored, so the first call can return an empty set.
                return uniCardSystemList.Values;
            }
            finally
            {
                // The refill starts after the snapshot is taken and is not awaited. It loads the
                // card systems of every company that has a non-null name and is flagged as a
                // universal organization.
                _ = Task.Run(async () =>
                    {
                        // The universal card systems are those of the stored universal organization.
                        foreach (var universalOrg in ManagerRegistry.Companies.GetAll(company => company.Name != null && company.IsUniversalOrg))
                            foreach (var v in await ListByCompanyAsync(universalOrg.ID))
                                addToUniversals(v);

                        // Added once per dictionary. The card system and its BuildingSystem share
                        // universalCardSystemId as their ID.
                        uniCardSystemList.TryAdd(universalCardSystemId, new CardSystem
                        {
                            ID = universalCardSystemId,
                            Facility = "Receptionist",
                            BuildingSystem = new BuildingSystem
                            {
                                ID = universalCardSystemId,
                                DisplayName = "Receptionist"
                            }
                        });
                    }
                ).Forget();
            }

            // Enriches the record before storing it; an ID already present is not overwritten.
            void addToUniversals(CardSystem item)
            {
                doAfterGet(item);
                uniCardSystemList.TryAdd(item.ID, item);
            }
        }



        /// <summary>
        /// Grants everything rolesCanGetBuildingSystemList grants, plus the VM, M1 and SM3 editor
        /// roles and sensor support users.
        /// </summary>
        private bool rolesCanGetCardSystemByCompanyId(User user) =>
            rolesCanGetBuildingSystemList(user)
            || user.Role.HasFlag(UserRole.VM_EDITOR)
            || user.Role.HasFlag(UserRole.M1_EDITOR)
            || user.Role.HasFlag(UserRole.SM3_EDITOR)
            || user.IsSensorSupport();

        private bool rolesCanGetBuildingSystemList(User user) =>
            user.Role.HasFlag(UserRole.SYSTEM_EDITOR)
            || user.Role.HasFlag(UserRole.CP_EDITOR)
            || user.Role.HasFlag(UserRole.CAE_EDITOR)
            || user.IsInstallerSyncConfig();

        private async Task<IList<BuildingSystem>> syncBuildingSystem(User user, bool forInstaller, CancellationToken cancellationToken = default)
        {
            IList<BuildingSystem> buildingSystems = new List<BuildingSystem>();

            // Returns an empty list unless this is an installer sync running in one of the two
            // admin app packages.
            if (forInstaller && (Devices.Info.AppPackageType == Cyteno.Core.Services.AppPackage.Wallet_Admin || Devices.Info.AppPackageType == Cyteno.Core.Services.AppPackage.Pelririo_Admin))
            {
                // Users with these roles get a full server sync; other users get their company's
                // building systems via ListByCompany.
                if (rolesCanGetBuildingSystemList(user))
                {
                    buildingSystems = await ManagerRegistry.BuildingSystems
                        .SyncAll(user, cancellationToken);
                }
                else
                {
                    buildingSystems = ManagerRegistry.BuildingSystems
                        .ListByCompany(user.CompanyID);
                }
            }
            return buildingSystems;
        }

        private async Task<IList<CardSystem>> syncCardSystem(User user, bool forInstaller, CancellationToken cancellationToken = default)
        {
            IList<CardSystem> cardSystems = new List<CardSystem>();

            // Installer results go through doAfterFetchAsync; general-user results are returned as
            // the server gives them.
            if (forInstaller)
            {
                cardSystems = await Fetch(user, cancellationToken);
            }
            else
            {
                cardSystems = await FetchForGeneralUser(user, cancellationToken);
            }

            return cardSystems;
        }

        private async Task<IList<CardSystem>> sync(User user, bool forInstaller, CancellationToken cancellationToken = default)
        {
            IList<CardSystem> cardSystems = new List<CardSystem>();


            // Building systems are refreshed first, and only for an installer in an admin package;
            // the card-system sync below runs in every case.
            if (forInstaller && (Devices.Info.AppPackageType == Cyteno.Core.Services.AppPackage.Wallet_Admin || Devices.Info.AppPackageType == Cyteno.Core.Services.AppPackage.Pelririo_Admin))
            {
                try
                {
                    if (rolesCanGetBuildingSystemList(user))
                    {
                        await ManagerRegistry.BuildingSystems
                            .SyncAll(user, cancellationToken);
                    }
                    else
                    {
                        // The returned list is discarded.
                        ManagerRegistry.BuildingSystems.ListByCompany(user.CompanyID);
                    }
                }
                catch (AggregateException exObj)
                {
                    Log.Exception(TAG, "SyncAll for installer", exObj);
                }
                finally
                {
                    // The one-second pause runs even after a failure, before card systems are
                    // synced.
                    await Task.Delay(1000);
                }
            }
            // it must sync BuildingSystem first before sync CardSystems, should sync CardSystems after BuildingSystems are done
            cardSystems = await syncCardSystem(user, forInstaller, cancellationToken);

            return cardSystems;
        }

        public async Task<User> SyncAll(User user = null, bool isStartUp = false, CancellationToken cancellationToken = default)
        {
            #region it may be time consuming, move them into the worker thread
            // At startup, both passes run on the thread pool and are not awaited; their exceptions
            // are only logged. Otherwise each pass is awaited in turn.
            if (isStartUp)
            {
                Task.Run(async () => await sync(user, true, cancellationToken))
                    .Forget(exObj => Log.Exception(TAG, "SyncAll for installer", exObj));
            }
            else
            {
                await Task.Run(async () => await sync(user, true, cancellationToken));
            }

            if (isStartUp)
            {
                // Passes null so that syncForGeneralUser resolves the active user itself.
                Task.Run(async () => await syncForGeneralUser(null, cancellationToken))
                    .Forget(exObj => Log.Exception(TAG, "SyncAll for general user", exObj));
            }
            else
            {
                await Task.Run(async () => await syncForGeneralUser(user, cancellationToken));

                // Its return value is ignored; the call only starts the background refill of the
                // universal dictionary.
                getUniversals();
            }
            #endregion

            // Returns the passed user unchanged, which may be null.
            return user;
        }

        private async Task<IList<CardSystem>> syncForGeneralUser(User user = null, CancellationToken cancellationToken = default)
        {
            // A null user is replaced by the active user, so the general pass can run without a
            // caller-supplied user.
            user ??= GetActiveUser(true);

            return await sync(user, false, cancellationToken);
        }

        public async Task<SerialParser> GenerateManufacture(long cardSystemID,
                                string command = "-1", string txpower = "-1", string doorName = "-1",
                                string serial = "-1", string pelririoKey = "-1", bool isRead = false,
                                string encryptData = "-1")
        {
            // The "-1" defaults are passed on unchanged; the request carries the active user's
            // account and user IDs.
            User user = GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetLogStore().GenerateManufacture(user.AccountID, user.ID, cardSystemID,
                command, txpower, doorName,
                serial, pelririoKey, isRead,
                encryptData);
        }

        public async Task<string> GenerateManufactureV2(long cardSystemID)
        {
            User user = GetActiveUser(true);
            // Same server call pattern with the active user, but only the card system ID is sent.
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetLogStore().GenerateManufactureV2(user.AccountID, user.ID, cardSystemID);
        }

        public async Task<SelfEnrollmentContext> CheckSelfEnroll(
            long id,
            string serial,
            CancellationToken cancellationToken = default)
        {
            User user = GetActiveUser(true);
            // Forwards the card system ID and serial along with the active user's IDs, honoring
            // cancellation.
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetLogStore().CheckSelfEnroll(user.AccountID, user.ID, id, serial, cancellationToken);
        }

        /// <summary>
        /// Lists the card systems the server holds for the user and stores them.
        /// </summary>
        private async Task<IList<CardSystem>> Fetch(User user, CancellationToken cancellationToken = default)
        {
            var cardSystems = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetLogStore().List(user.AccountID, user.ID, cancellationToken);
            // doAfterFetchAsync is the step that handles the server list after it is fetched.
            return await doAfterFetchAsync(cardSystems);
        }

        private static async Task<IList<CardSystem>> FetchForGeneralUser(User user, CancellationToken cancellationToken = default)
        {
            // The result is returned without passing through doAfterFetchAsync.
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetLogStore().ListByCompany(user.AccountID, user.ID, user.CompanyID, cancellationToken);
        }

        public async Task<bool> CheckWiegand(long id, string wiegand, CancellationToken cancellationToken = default)
        {
            User user = GetActiveUser(true);
            // Forwards the card system ID and the Wiegand string along with the active user's IDs.
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetLogStore().CheckWiegand(user.AccountID, user.ID, id, wiegand, cancellationToken);
        }

    }
}
