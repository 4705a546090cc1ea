namespace AccessUtilities
{
    /// <summary>
    /// Base of the device records that wrap a platform device of type TDevice.
    /// </summary>
    public abstract class DeviceBase<TDevice>
    {
    }
}
