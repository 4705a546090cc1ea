/*
 * Pairs a credential ID with its reported proximity value.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class CredentialRangingEvent
    {
        public string CredentialId { get; set; }
        public CredentialProximity CredentialProximity { get; set; }
    }
}
