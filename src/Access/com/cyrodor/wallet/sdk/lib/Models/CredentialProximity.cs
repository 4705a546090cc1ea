/*
 * Classifies a credential's proximity as authentication zone, device zone, or unknown.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public enum CredentialProximity
    {
        AuthenticationZone,
        DeviceZone,
        Unknown
    }
}
