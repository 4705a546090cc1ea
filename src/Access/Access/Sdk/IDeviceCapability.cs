namespace Access.Sdk
{
    /// <summary>
    /// Queries whether a device capability is supported. dispose releases what the capability
    /// holds.
    /// </summary>
    public interface IDeviceCapability : ISessionService
    {
        bool isSupport();
        bool isFace();
        void dispose();
    }
}
