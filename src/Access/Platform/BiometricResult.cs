/*
 * Outcomes of a biometric prompt, including cancellation and a requested fallback.
 */
#nullable enable
namespace Platform
{
    public enum BiometricResult
    {
        Authenticated,
        Failed,
        Cancelled,
        NotAvailable,
        FallbackRequested
    }
}
