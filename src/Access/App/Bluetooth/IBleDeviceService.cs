/*
 * Device info that also exposes the underlying device object of type T.
 */
using AccessControl;
namespace App.Bluetooth
{
    public interface IBleDeviceService<T> : IDeviceInfo
    {
        T Device { get; }
    }
}
