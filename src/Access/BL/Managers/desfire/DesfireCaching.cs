/*
 * Answers, per identity system id, whether cached DESFire data is still fresh. Entries sit in a
 * SyncDictionary keyed by system id; isExpired reads it, clear drops one system and reset drops
 * every system.
 */
using System;
using System.Threading.Tasks;
using AccessControl;
using Caching;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.desfire
{
    public static class DesfireCaching
    {
        /// <summary>
        /// Lifetime of an entry in minutes. Data cached 4 minutes ago is fresh; data cached 6
        /// minutes ago is expired.
        /// </summary>
        private const int CACHING_TIME = 5; //Minutes
        /// <summary>
        /// Data counts as present when it lists at least one credential system or when IsSupport is
        /// false. Null never counts.
        /// </summary>
        static bool hasDesfireData(this BleDesFireData data)
        {
            bool hasCredentialSystems = data != null && data.CredentialSystems != null && data.CredentialSystems.Length > 0;
            bool hasOldCredentialSystem = data !=  null && !data.IsSupport;

            return hasCredentialSystems || hasOldCredentialSystem;
        }

        class CacheData
        {
            public BleDesFireData data;
            public System.DateTime dateTime;
        }

        static readonly SyncDictionary<long, CacheData> identitySystemCaching = new SyncDictionary<long, CacheData>();

        /// <summary>
        /// Expired unless the system's data was cached, holds DESFire data and is younger than
        /// CACHING_TIME minutes. The cache is keyed by system only, so type does not change the
        /// answer.
        /// </summary>
        public static bool isExpired(long identitySystemId, Type type)
        {
            if (!identitySystemCaching.ContainsKey(identitySystemId))
            {
                return true;
            }
            var cached = identitySystemCaching[identitySystemId];
            // Both sides use local time. An entry whose data lacks DESFire content, null data
            // included, is expired whatever its age.
            return !cached.data.hasDesfireData() || cached.dateTime.AddMinutes(CACHING_TIME) < DateTime.Now;
        }

        public static void clear(long identitySystemId, Type type)
        {
            // As in isExpired, type plays no part in the key.
            identitySystemCaching.Remove(identitySystemId);
        }

        public static Task reset()
        {
            // The work is done synchronously, so the returned task is already complete.
            identitySystemCaching.Clear2();
            return Task.CompletedTask;
        }
        
    }
}
