/*
 * Holds the organization, card system and identity system IDs, a list of sensor profile IDs and a
 * support flag. The IDs and flag map directly through fieldMap, while parseList converts the
 * sensor profile array into longs.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class UniversalInformation : BaseIdentity
    {        
        public const string UNIVERSAL_ORGANIZATION_KEY_API = "UNIVERSAL_ORGANIZATION_KEY";
        public const string UNIVERSAL_CARD_SYSTEM_KEY_API = "UNIVERSAL_CARD_SYSTEM_KEY";
        public const string UNIVERSAL_IDENTITY_SYSTEM_KEY_API = "UNIVERSAL_IDENTITY_SYSTEM_KEY";
        /// <summary>
        /// The key value is "SENSOR_PROFILE_KEY", without the UNIVERSAL_ prefix that the constant's
        /// name carries.
        /// </summary>
        public const string UNIVERSAL_SENSOR_PROFILE_KEY_API = "SENSOR_PROFILE_KEY";
        public const string UNIVERSAL_SUPPORT_API = "UNIVERSAL_SUPPORT";
        
        public long OrgID { get; set; }
        public long CardSystemID { get; set; }
        public long IdentitySystemID { get; set; }

        public IList<long> SensorProfileIDs { get; set; }
        public bool IsSupportUniversal { get; set; }

        // Map For DataBase Protocol
        protected override IDictionary<string, string> fieldMap()
        {
            var retVal = base.fieldMap();
            retVal[UNIVERSAL_ORGANIZATION_KEY_API] = nameof(OrgID);
            retVal[UNIVERSAL_CARD_SYSTEM_KEY_API] = nameof(CardSystemID);
            retVal[UNIVERSAL_IDENTITY_SYSTEM_KEY_API] = nameof(IdentitySystemID);
            retVal[UNIVERSAL_SENSOR_PROFILE_KEY_API] = nameof(SensorProfileIDs);
            retVal[UNIVERSAL_SUPPORT_API] = nameof(IsSupportUniversal);
            return retVal;
        }
        protected override void parseList(string serverKey, JSONArray array)
        {
            base.parseList(serverKey, array);
            if(String.Equals(serverKey, UNIVERSAL_SENSOR_PROFILE_KEY_API))
            {
                SensorProfileIDs = new List<long>();
                // The array is dereferenced directly, so this branch expects a non-null array.
                for (int i = 0; i < array.Length(); i++)
                {
                    var jsonObject = array.Get(i);
                    // Convert.ToInt64 accepts boxed numbers and numeric strings, for example "42"
                    // becomes 42, and turns a null element into 0.
                    SensorProfileIDs.Add(Convert.ToInt64(jsonObject));
                }
            }
        }
    }
}
