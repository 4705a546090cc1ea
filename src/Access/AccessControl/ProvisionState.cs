/*
 * Provisioning lifecycle, from not provisioned through provisioning to provisioned, failed or
 * revoked.
 */
namespace AccessControl
{
    public enum ProvisionState
    {
        NotProvisioned,
        Provisioning,
        Provisioned,
        Failed,
        Revoked
    }
}
