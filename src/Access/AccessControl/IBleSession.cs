/*
 * Contract for a Bluetooth LE session. It is initialized either for a given device or generically,
 * exposes its parameters and characteristic connection, and is then deinitialized.
 */
using System.Threading.Tasks;

namespace AccessControl
{
    public interface IBleSession
    {
        com.cyrodor.Access.Models.BLE.BLEParams Parameters { get; }
        global::App.Readers.ICharacteristicSession Connection { get; }

        Task InitializeAsync(IDeviceInfo device);
        Task InitializeAsync(bool isUniversal = false);

        Task DeinitializeAsync();
    }
}
