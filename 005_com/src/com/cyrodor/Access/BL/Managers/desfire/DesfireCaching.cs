using AccessControl;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.desfire
{
    public static class DesfireCaching
    {
        private const int CACHING_TIME = 5; //Minutes
        /// <summary>
        /// Counts as having data when credential systems are present, or when IsSupport is false,
        /// even with no systems listed.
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

        /// <summary>
        /// Per-identity-system cache keyed by a long, shared statically across the app.
        /// </summary>
        static readonly BytesAttribute<long, CacheData> identitySystemCaching = new BytesAttribute<long, CacheData>();
        
    }
}
