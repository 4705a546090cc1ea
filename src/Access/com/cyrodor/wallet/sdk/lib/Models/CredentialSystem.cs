/*
 * Credential system identified by ID and name.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class CredentialSystem
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
