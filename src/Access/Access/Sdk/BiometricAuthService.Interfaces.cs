namespace Access.Sdk
{
    /// <summary>
    /// Holds no members of its own; everything comes from CancellableSessionBase and the two
    /// interfaces it declares.
    /// </summary>
    public partial class BiometricAuthService : CancellableSessionBase, IDeviceCapability, ISessionService
    {
    }
}
