/*
 * Copies the server's User snapshot into the ManagerRegistry stores. SyncUserData first replaces
 * null company lists with empty ones, then starts every store write together and awaits them with
 * Task.WhenAll, so no order among those writes is guaranteed. The helpers share and modify the
 * same User: access entries take local values before they are stored, and the last-sync time is
 * updated before the user is saved. BitmaskToCardOutput is a separate helper that turns a bitmask
 * into one CardOutput value.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using CardOutput = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration.CardOutput;

namespace Platform
{
    /// <summary>
    /// Provides a set of static extensions for many purposes.
    /// </summary>
    public static partial class SyncOperations
    {
        /// <summary>
        /// Sync card system list
        /// </summary>
        private static async Task SyncCardSystems(User user)
        {
            var cardSystems = user.Company.CardSystems;
            // A null or empty list is skipped, so an empty server list leaves the stored card
            // systems as they were.
            if (cardSystems != null && cardSystems.Count > 0)
            {
                await ManagerRegistry.CardSystems.Set(cardSystems);
            }
        }

        /// <summary>
        /// Sync license agreements
        /// </summary>
        private static async Task SyncLicenseAgreements(User user)
        {
            // BuildingSystems is non-null here only because NormalizeCompanyLists ran first;
            // systems without an agreement are filtered out, and an empty result is still stored.
            var licenseAgreements = user.Company.BuildingSystems
                .Where(buildingSystem => buildingSystem.LicenseAgreement != null)
                .Select(buildingSystem => buildingSystem.LicenseAgreement)
                .ToList();
            await ManagerRegistry.LicenseAgreements.Set(licenseAgreements);
        }

        /// <summary>
        /// Sync device information
        /// </summary>
        private static async Task SyncDeviceInfo(User user)
        {
            var deviceInfo = user.DeviceInfo;
            if (deviceInfo != null)
            {
                await ManagerRegistry.DeviceInfos.Set(deviceInfo);
            }
        }

        /// <summary>
        /// Sync core device
        /// </summary>
        private static async Task SyncCoreDevice(User user, CancellationToken cancellationToken = default)
        {
            // The null-conditional skips the sync when DeviceInfo is missing, not only when
            // CoreDevice is.
            var coreDevice = user.DeviceInfo?.CoreDevice;
            if (coreDevice != null)
            {
                await ManagerRegistry.CoreDevices.Sync(coreDevice, cancellationToken);
            }
        }

        /// <summary>
        /// Sync building access
        /// </summary>
        private static async Task SyncBuildingAccesses(User user, long userId)
        {
            var accesses = user.BuildingAccesses;

            // BuildingAccesses is not normalized like the company lists, so it must be non-null
            // when this runs.
            for (var index = 0; index < accesses.Count; index++)
            {
                var access = accesses[index];

                // Each access's readers and card system are stored before the accesses themselves
                // are synced.
                await ManagerRegistry.Readers.Set(access.CardSystem.Readers);
                await ManagerRegistry.CardSystems.Set(access.CardSystem);

                if (access.WalletCredentialSetting != null)
                {
                    access.WalletCredentialSetting.NeedSaveModifiedTime = false;
                    await ManagerRegistry.WalletCredentialSettings.Set(access.WalletCredentialSetting);
                }

                /*
                 * Sometimes server return status as offline, in this scenario we should pickup the status in overall access
                 */
                var localAccess = ManagerRegistry.BuildingAccesses.Get(access.ID);
                // Local values survive the server copy: IsDefault and SendLocation are always
                // carried over, while AutoStatus is carried over only when the server entry has
                // EnabledChangeStatus set.
                if (localAccess != null)
                {
                    access.IsDefault = localAccess.IsDefault;
                    if (access.Custom.EnabledChangeStatus)
                        access.Custom.AutoStatus = localAccess.Custom.AutoStatus;
                    access.SendLocation = localAccess.SendLocation;
                }
            }
            // SyncAll runs after the loop, so it receives the entries that already hold the merged
            // local values.
            await ManagerRegistry.BuildingAccesses.SyncAll(userId, accesses);
            await ManagerRegistry.BuildingAccesses.updateAppleAccessStatusCachingTime();
        }

        /// <summary>
        /// Sync user last sync
        /// </summary>
        private static async Task SaveUser(User user)
        {
            // The timestamp is updated before Set, so the stored user carries the new last-sync
            // time.
            user.UpdateLastSync();
            await ManagerRegistry.Users.Set(user);
        }

        /// <summary>
        /// The company lists the sync writes are set to empty lists where the server sent none.
        /// </summary>
        private static void NormalizeCompanyLists(User user)
        {
            var company = user.Company;
            // This must run before SyncUserData builds its task array, because each Set call reads
            // these lists at the moment its task is created.
            company.BuildingMaps = company.BuildingMaps ?? new System.Collections.Generic.List<BuildingMap>();
            company.CardSystems = company.CardSystems ?? new System.Collections.Generic.List<CardSystem>();
            company.BuildingSystems = company.BuildingSystems ?? new System.Collections.Generic.List<BuildingSystem>();
            company.Contacts = company.Contacts ?? new System.Collections.Generic.List<Contact>();
        }

        /// <summary>
        /// Sync user data
        /// </summary>
        public static async Task SyncUserData(User user,
            long userID,
            CancellationToken cancellationToken = default)
        {
            NormalizeCompanyLists(user);
            // All tasks start as the array is built, and WhenAll waits for every one of them to
            // finish.
            await Task.WhenAll(new[]
            {
                ManagerRegistry.BuildingMaps.Set(user.Company.BuildingMaps), // Buildings map
                SyncCardSystems(user), // Card system
                ManagerRegistry.BuildingSystems.Set(user.Company.BuildingSystems), // Building system
                SyncLicenseAgreements(user), // License agreement
                SyncDeviceInfo(user), // Device info
                SyncCoreDevice(user, cancellationToken), // Core device
                SyncBuildingAccesses(user, userID), // Access
                ManagerRegistry.Companies.SetCompanyValue(user.Company), //company
                ManagerRegistry.Contacts.Set(user.Company.Contacts), //contact
                SaveUser(user)
            });
        }

        /// <summary>
        /// Get converted output as an int
        /// </summary>
        public static int BitmaskToCardOutput(this uint mask)
        {
            // This is returned when no bit matches, for example when the mask is 0.
            var converted = 65535;

            foreach (CardOutput output in Enum.GetValues(typeof(CardOutput)))
            {
                // Enum.GetValues returns values in ascending order, so the lowest set value wins;
                // if CardOutput defines 1 and 3, mask 10 (bits 1 and 3) returns 1.
                if ((mask & (1 << (int)output)) != 0)
                {
                    converted = (int)output;
                    break;
                }
            }
            return converted;
        }
    }
}
