using Newtonsoft.Json;

namespace com.cyrodor.Access.BL.Managers.desfire
{
    /// <summary>
    /// Asks the server for the DESFire data of one identity (building) system.
    /// </summary>
    public class DesfireDataRequest
    {
        [JsonProperty("IDENTITY_SYSTEM_KEY")]
        public long IdentitySystemId { get; set; }
    }
}
