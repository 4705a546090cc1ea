using com.cyrodor.Access.Models;
using Newtonsoft.Json;

namespace AccessUtilities
{
    /// <summary>
    /// Asks the server for a user's wallet settings of the given credential systems.
    /// </summary>
    public class GetSettingRequest
    {
        [JsonProperty("USER_KEY")]
        public long UserId { get; set; }

        [JsonProperty("USER_ROLE")]
        public UserRole UserRole { get; set; }

        [JsonProperty("CREDENTIAL_SYSTEM_KEYS")]
        public long[] CredentialSystemIds { get; set; }
    }
}
