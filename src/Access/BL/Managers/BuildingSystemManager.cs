/*
 * Keeps building systems fetched from the main client's device store for a user and saves them
 * through the base company manager. doAfterGet attaches lazy company and contact providers to each
 * system read, and doAfterDelete hands its licence agreement and contacts to their managers'
 * CheckDelete. Sync and SyncAll store fetched systems when online and fall back to stored data
 * when offline, while the Fetch methods return null offline; SyncAll also triggers the BleDesFire
 * installer sync when the stored set changed. Static accessors all return the registry's single
 * instance, and helpers resolve the connected reader's building and refresh licence agreements.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public class BuildingSystemManager : CompanyGenericManager<BuildingSystem>
    {
        /// <summary>
        /// The providers are lambdas, so the lookups run when a provider is invoked, not when the
        /// system is read. The company is looked up in the cache first and then through Get;
        /// contacts come only from the cache, so an uncached contact gives null. IDs of zero or
        /// less leave that provider unset.
        /// </summary>
        protected override BuildingSystem doAfterGet(BuildingSystem system)
        {
            if (system is object)
            {
                if (system.CompanyID > 0)
                {
                    system.CompanyProvider = () => ManagerRegistry.Companies.CacheGet(system.CompanyID.ToString()) ??
                    ManagerRegistry.Companies.Get(system.CompanyID);
                }

                if (system.PrimaryContactID > 0)
                {
                    system.PrimaryContactProvider = () => ManagerRegistry.Contacts.CacheGet(system.PrimaryContactID.ToString());

                }

                if (system.SecondaryContactID > 0)
                {
                    system.SecondaryContactProvider = () => ManagerRegistry.Contacts.CacheGet(system.SecondaryContactID.ToString());

                }
            }
            return system;
        }

        /// <summary>
        /// Reads one system from the device store without saving it; Sync is the path that stores
        /// the result.
        /// </summary>
        public async Task<BuildingSystem> Fetch(Int64 id, User user = null, System.Threading.CancellationToken cancellationToken = default)
        {
            if (CheckRunOffline())
            {
                return null;
            }

            if (user is null)
            {
                user = GetActiveUser();
            }

            BuildingSystem bs = null;
            bs = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetDeviceStore().Get(user.AccountID, user.ID, id, cancellationToken);

            return bs;


        }


        public async Task<IList<BuildingSystem>> FetchAll(User user = null, System.Threading.CancellationToken cancellationToken = default )
        {
            if (CheckRunOffline())
            {
                return null;
            }

            if (user is null)
            {
                user = GetActiveUser(true);
            }

            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetDeviceStore().List(user.AccountID, user.ID, user.CompanyID, cancellationToken);
        }

        /// <summary>
        /// IDs of zero or less return null. Online, a system the server does not return gives null
        /// and leaves the stored copy untouched; offline, the stored copy from Get is returned.
        /// </summary>
        public async Task<BuildingSystem> Sync(Int64 id, User user = null,System.Threading.CancellationToken cancellationToken = default)
        {
            if (id <= 0 )
            {
                return null;
            }

            if (!await ManagerRegistry.CheckRunOffline(cancellationToken))
            {
                var bs = await Fetch(id, user, cancellationToken);
                if (bs is object)
                {
                    return await Stores.SetAsync(bs);
                }
            }
            else
            {
                return Get(id);
            }

            return null;
        }


        public async Task<IList<BuildingSystem>> SyncAll(User user = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The user is resolved before the offline check, so both branches work with the same
            // company.
            if (user is null)
            {
                user = GetActiveUser(true);
            }
            if (!await ManagerRegistry.CheckRunOffline(cancellationToken))
            {
                var models = await FetchAll(user, cancellationToken);
                // The company-scoped SyncAll of the base class receives the fetched list; its
                // status reports whether the stored set changed and carries the models that are
                // returned.
                var status = await SyncAll(user.CompanyID, models);
                
                // The installer sync runs only when the stored systems changed, so an unchanged
                // list does not trigger it.
                if (status.ModelChanged)
                {
                    ManagerRegistry.BleDesFire.syncForInstaller(user, status.Models,cancellationToken);
                }

                return status.Models;
            }
            else
            {
                // Offline, a user without a company (ID of zero or less) gives null; otherwise the
                // stored systems of that company are returned.
                if (user is null || user.CompanyID <= 0)
                {
                    return null;
                }

                return ListByCompany(user.CompanyID);
            }
        }


        public async Task<bool> UpdateLicenseStatus(Int64 licenseKey, LicenseStatus status, Int64 userId =-1,System.Threading.CancellationToken cancellationToken=default)
        {
            if (await ManagerRegistry.CheckRunOffline())
            {
                return false;
            }


            // A positive userId picks that stored user; the default -1 or any other non-positive
            // value uses the active user instead.
            User user = userId > 0 ? ManagerRegistry.Users.Get(userId) : GetActiveUser(true);
            await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetDeviceStore().UpdateLicenseStatus(user.AccountID, user.ID, licenseKey, status, cancellationToken);

            // False means only that the app was offline; true is returned once the device store
            // call completes without throwing.
            return true;

        }

        public async Task<LicenseAgreement> RetrieveLicenseAgreementForBuildingAccess(long buildingAccessKey, long userId = -1, System.Threading.CancellationToken cancellationToken = default)
        {
            if (CheckRunOffline())
            {
                return null;
            }


            // Chooses the user the same way as UpdateLicenseStatus; offline, null is returned
            // before any user is looked up.
            User user = userId > 0 ? ManagerRegistry.Users.Get(userId) : GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetDeviceStore().RetrieveLicenseAgreementForBuildingAccess(user.AccountID, user.ID, buildingAccessKey, cancellationToken);

        }

        public bool CheckDelete(BuildingSystem bs)
        {
            // Deletes the system only when no stored company has its CompanyID, and returns
            // whether it did so.
            var cpmpanies = ManagerRegistry.Companies.GetAll(arg => arg.ID == bs.CompanyID);
            if (cpmpanies == null || cpmpanies.Count == 0)
            {
                Delete(bs.ID);
                return true;
            }
            return false;
        }

        protected override void  doAfterDelete(BuildingSystem obj)
        {
            // The base hook runs first, then the licence agreement key and both contact IDs are
            // passed to their managers' CheckDelete.
            base.doAfterDelete(obj);
            ManagerRegistry.LicenseAgreements.CheckDelete(obj.LicenseAgreementKey);
            ManagerRegistry.Contacts.CheckDelete(obj.PrimaryContactID);
            ManagerRegistry.Contacts.CheckDelete(obj.SecondaryContactID);

        }

        /// <summary>
        /// The instance ManagerRegistry keeps (BuildingManager.Default in WalletCardItemDetailViewModel).
        /// </summary>
        public static BuildingSystemManager Default => ManagerRegistry.BuildingSystems;

        /// <summary>
        /// The same instance (BuildingManager.Instance in AuthenticationResultExtension).
        /// </summary>
        public static BuildingSystemManager Instance => ManagerRegistry.BuildingSystems;

        /// <summary>
        /// The same instance (BuildingSystemManager.GetInstance() in VirtualWalletParamsPage).
        /// </summary>
        public static BuildingSystemManager GetInstance() => ManagerRegistry.BuildingSystems;

        /// <summary>
        /// The name of the stored building system of the reader the app is connected to now
        /// (ReaderManager.PKIReaderConnected, through its card system); empty when none is.
        /// </summary>
        public string ConnectedBuilding()
        {
            // Each step yields null when the previous one did, so no connected reader, an unknown
            // card system or an unstored building system all end in an empty string.
            var reader = ManagerRegistry.Readers.PKIReaderConnected;
            var cardSystem = reader == null ? null : ManagerRegistry.CardSystems.Get(reader.CardSystemID);
            var buildingSystem = cardSystem == null ? null : Get(cardSystem.BuildingSystemID);
            return buildingSystem?.DisplayName ?? string.Empty;
        }

        /// <summary>
        /// Fetches the licence agreement of the stored building system again (as a user of its
        /// company, -1 when none is stored) and stores it on the system.
        /// </summary>
        public async Task UpdateBuildingLicenseAgreementAsync(long buildingSystemId)
        {
            var bs = Get(buildingSystemId);
            // Only a system that is already stored is refreshed; an unknown ID returns without
            // fetching anything.
            if (bs == null) return;

            var users = await ManagerRegistry.Users.GetAllAsync();
            // The first stored user of the system's company supplies the ID; if no such user
            // exists, -1 is passed to GetOrFetch.
            var userId = -1L;
            foreach (var user in users)
            {
                if (user.CompanyID == bs.CompanyID)
                {
                    userId = user.ID;
                    break;
                }
            }
            bs.LicenseAgreement = await ManagerRegistry.LicenseAgreements.GetOrFetch(bs.LicenseAgreementKey, userId);
            // Set saves the system with its new agreement, so later reads through Get return it.
            await Set(bs);
        }
    }
}
