/*
 * Keeps two in-memory caches for reader credentials, each a BoundedCache of at most CACHE_SIZE
 * entries: one maps a reader serial to the BuildingAccess last obtained for it, the other maps a
 * serial plus a BuildingAccess ID to a CredentialCommand. BuildingAccess entries are stored, read
 * and removed by serial only when the door is opened in Auto mode with leashing on. Removal by ID,
 * by user and clear ignore that mode. A cache hit on a normal read also starts the caller's
 * refresh in the background, so a later read can get newer data.
 */
namespace com.cyrodor.Access.BL.Managers.Helper {
    using AccessControl;
    using Cyrodor.ZalleRix.CardSimLib.Proto.WalletWiegand;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Cyteno.Core.Extensions;
    using Cyteno.Core.Services;
    using Caching;
    using com.cyrodor.Access.Models;

    //Temporarily add one class for all caching credential element here 
    //Everything within this class is written to facilitate the business of the caching credential. Please don't use it for any other business
    public static class CredentialCachingHelper {
        private static string TAG = nameof(CredentialCachingHelper);
        /// <summary>
        /// Sentinel timestamp: passing it to checkAndGetCommandFromCaching drops the cached command
        /// for that key and returns null instead of reading it.
        /// </summary>
        public const long REFRESH_CACHING = long.MinValue;
        public const uint CACHE_SIZE = 200;
        private static readonly IKeyValueCollection<string, BuildingAccess> credentialCachingDict = new BoundedCache<string, BuildingAccess>(CACHE_SIZE);
        private static readonly IKeyValueCollection<string, CredentialCommand> credentialCommandCachingDict = new BoundedCache<string, CredentialCommand>(CACHE_SIZE);

        /// <summary>
        /// A null result clears the serial's entry, and a non-null one is stored. Both happen only
        /// in Auto mode with leashing, so in any other mode this call does nothing.
        /// </summary>
        public static void StoreBuildingAccess(string serial, BuildingAccess buildingAccessResult, OpenDoorType type, bool leashingMode) {
            if (buildingAccessResult == null) {
                CredentialCachingHelper.removeCredentialCaching(serial, type, leashingMode);
            } else {
                if (isCachingCredentialForLeashing(type, leashingMode)) {
                    Log.Debug(TAG, "Set credential to cache for next time using - " + serial);
                    credentialCachingDict.Put(serial, buildingAccessResult);
                }
            }
        }

        /// <summary>
        /// Returns null when nothing usable is cached, so callers must fetch the credential
        /// themselves in that case.
        /// </summary>
        public static BuildingAccess checkAndGetCredentialFromCaching(string serial, OpenDoorType type, bool leashingMode, bool getFromScanning, System.Func<Task> getCredentialForNextUsing) {
            if (isCachingCredentialForLeashing(type, leashingMode) && credentialCachingDict.ContainsKey(serial)) {
                if (getFromScanning) {
                    // While scanning, a hit returns an empty BuildingAccess instead of the cached
                    // one, and no refresh is started.
                    return new BuildingAccess();
                } else {
                    Log.Debug(TAG, "Get credential from cache");
                    // The refresh is not awaited: the value returned below is the one cached
                    // before it runs, and anything the refresh stores only serves later reads.
                    Task.Run(getCredentialForNextUsing).Forget();

                    return credentialCachingDict.Get(serial);
                }
            }

            return null;
        }

        private static bool isCachingCredentialForLeashing(OpenDoorType type, bool leashingMode) {
            return type == OpenDoorType.Auto && leashingMode;
        }

        public static void removeCredentialCaching(string serial, OpenDoorType type, bool leashingMode) {
            if (isCachingCredentialForLeashing(type, leashingMode) && (credentialCachingDict.ContainsKey(serial))) {
                Log.Debug(TAG, "Remove credential caching for: " + serial);
                credentialCachingDict.Remove(serial);
            }
        }

        public static void removeCredentialCachingById(long id) {
            // With no match, FirstOrDefault yields a default pair whose Value is null, so the
            // null-conditional check below is false and nothing is removed. Only the first
            // matching entry is removed.
            var elementInfo = credentialCachingDict.FirstOrDefault(i => i.Value.ID == id);
            if (elementInfo.Value?.ID == id) {
                Log.Debug(TAG, $"Remove credential caching by id: {id}");
                credentialCachingDict.Remove(elementInfo.Key);
            }
        }

        /// <summary>
        /// Empties both caches.
        /// </summary>
        public static void clear() {
            credentialCachingDict.RemoveAllWhere(i => true);
            credentialCommandCachingDict.RemoveAllWhere(i => true);
        }

        public static void RemoveByUser(User user) {
            // Removes every cached BuildingAccess of that user, whatever the door type or leashing
            // mode.
            credentialCachingDict.RemoveAllWhere(i => i.Value.UserID == user.ID);
        }

        public static void doCommandCaching(string serial, BuildingAccess ba, CredentialCommand command) {
            // Command caching is not limited to Auto mode or leashing, and a second command for
            // the same key replaces the first.
            credentialCommandCachingDict.Put(getCommandCachingKey(serial, ba), command);
        }

        public static CredentialCommand checkAndGetCommandFromCaching(string serial, BuildingAccess ba, long timestamp) {
            var key = getCommandCachingKey(serial, ba);
            // Any timestamp other than the sentinel simply returns the cached command when there
            // is one; the timestamp's value is not otherwise compared.
            if (timestamp == REFRESH_CACHING) {
                if (credentialCommandCachingDict.ContainsKey(key)) {
                    credentialCommandCachingDict.Remove(key);
                }
                return null;
            } else {
                if (credentialCommandCachingDict.ContainsKey(key)) {
                    Log.Debug(TAG, "Get command from cache with key: " + key);
                    return credentialCommandCachingDict.Get(key);
                }
            }
            return null;
        }

        /// <summary>
        /// ba must not be null. For example, serial "R7" and a BuildingAccess with ID 42 give the
        /// key "R7-42".
        /// </summary>
        private static string getCommandCachingKey(string serial, BuildingAccess ba) => $"{serial}-{ba.ID}";
    }
}
