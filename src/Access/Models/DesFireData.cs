/*
 * Models DESFire credential data read with Newtonsoft.Json: credential systems holding
 * credentials, which hold key sets of applications, plus an update time. fromJson deserializes any
 * DesFireData type with Converter.Settings. The empty factories build records carrying only an ID
 * and a support flag. CanUpdate decides whether fetched data may replace a cached copy.
 */
namespace com.cyrodor.Access.Models
{
    using System;

    using Newtonsoft.Json;

    /// <summary>
    /// Adds no members; it is the distinct type that emptyBleData returns and that fromJson can
    /// target.
    /// </summary>
    public class BleDesFireData : DesFireData
    {
    }

    public class DesFireData : BaseIdentity
    {
        /// <summary>
        /// Defaults to true, and only code in this class, such as the empty factories, sets it.
        /// </summary>
        public bool IsSupport { get; private set; } = true;

        public long IdentitySystemId { get; set; } = 0;

        /// <summary>
        /// Array defaults here and in the classes below stay non-null when the key is missing from
        /// the JSON.
        /// </summary>
        [JsonProperty("CREDENTIAL_SYSTEMS")]
        public DesfireCredentialSystem[] CredentialSystems { get; set; } = new DesfireCredentialSystem[0];

        /// <summary>
        /// The MinValue default makes CanUpdate false for any later check time. For example, with
        /// checkTime at noon, an object that was never stamped is rejected.
        /// </summary>
        public DateTime UpdatedTime { get; set; } = DateTime.MinValue;

        public static T fromJson<T>(string json) where T : DesFireData => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, Converter.Settings);

        public static BleDesFireData emptyBleData(long id, bool isSupport = true) => new BleDesFireData { ID = id, IsSupport = isSupport };

        public static DesFireData emptyHceData(long id, bool isSupport = true) => new DesFireData { ID = id, IsSupport = isSupport };

        /// <summary>
        /// Fetched data replaces the cache only when it is at least as new as the check time and
        /// as the user's creation.
        /// </summary>
        public bool CanUpdate(DateTime userCreatedTime, DateTime checkTime) => UpdatedTime >= checkTime && UpdatedTime >= userCreatedTime;
    }

    public class DesfireCredentialSystem
    {
        [JsonProperty("ID")]
        public long? Id { get; set; }

        [JsonProperty("GMAK_KEY")]
        public DesFireKey GmakKey { get; set; } = new DesFireKey { };

        [JsonProperty("RELATIVE_IDS")]
        public long[] RelativeIds { get; set; } = new long[] { };

        [JsonProperty("CARD_DATA_MODEL")]
        public string CardDataModel { get; set; } = "";

        [JsonProperty("CREDENTIALS")]
        public DesFireCredential[] Credentials { get; set; } = new DesFireCredential[0];

    }

    public class DesFireCredential
    {
        /// <summary>
        /// -1 marks a credential whose ID was not supplied in the JSON.
        /// </summary>
        [JsonProperty("ID")]
        public long Id { get; set; } = -1;

        [JsonProperty("CREDENTIAL_NUMBER")]
        public string CredentialNumber { get; set; } = "";

        [JsonProperty("KEYSETS")]
        public KeySet[] Keysets { get; set; } = new KeySet[0];

        [JsonProperty("AUTO_AUTHENTICATE")]
        public bool enableAutoAuthenticate { get; set; } = true;

    }

    public class KeySet
    {
        [JsonProperty("ID")]
        public long Id { get; set; } = -1;

        [JsonProperty("APPLICATIONS")]
        public DesfireApplication[] Applications { get; set; } = new DesfireApplication[0];
    }
}
