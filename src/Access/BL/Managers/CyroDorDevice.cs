using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// This device's calls to the server: the attestation of the app (AccountApi).
    /// </summary>
    public class CyroDorDevice
    {
        static readonly CyroDorDevice instance = new CyroDorDevice();

        public static CyroDorDevice GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Sends the attestation with its challenge; the enrolment token (a JWT) the server gives
        /// back with the user, or null when it gives no user.
        /// </summary>
        public async Task<string> VerifyAttestation(string username, string deviceName, string attestationBase64, string clientDataHash, string keyIdentifier, string challenge, CancellationToken cancellationToken = default(CancellationToken))
        {
            User user = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().VerifyAttestation(attestationBase64, clientDataHash, keyIdentifier, challenge, cancellationToken);
            return user?.Token;
        }
    }

    /// <summary>
    /// The claims of the enrolment token the server gives after an attestation.
    /// </summary>
    public class JWEnrollToken
    {
    }

    /// <summary>
    /// Reads a JSON Web Token's claims. The signature is not checked here: the token comes from the
    /// server in the answer to this device's own request.
    /// </summary>
    public static class JsonWebToken
    {
        /// <summary>
        /// The token's payload (its second, Base64url part) read as T; default(T) when the token
        /// is empty or has not three parts.
        /// </summary>
        public static T DecodeToObject<T>(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return default(T);
            }
            string[] parts = token.Split('.');
            if (parts.Length != 3)
            {
                return default(T);
            }
            string payload = parts[1].Replace('-', '+').Replace('_', '/');
            switch (payload.Length % 4)
            {
                case 2: payload += "=="; break;
                case 3: payload += "="; break;
            }
            string json = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(payload));
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }
}
