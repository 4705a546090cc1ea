namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A user's universal key store as the server gives it (users/{orgId}), and the resource
    /// names of the server.
    /// </summary>
    public class CyrodorAccessModels
    {
        /// <summary>
        /// Base64 of the key store data.
        /// </summary>
        public System.Text.Json.JsonElement Keystore { get; set; }

        public static class Endpoints
        {
            public const string CardSystems = "cardsystems";
        }
    }
}
