using System.Threading.Tasks;
using Cyrodor.ZalleRix.CardSimLib.Proto;

namespace App.Devices
{
    /// <summary>
    /// What a SecureSession needs from the app about the reader it talks to: the session key for
    /// the reader's key id, indexes and firmware version, and where to keep the settings the reader
    /// reports (configuration time, silent mode, universal support).
    /// </summary>
    public interface IDeviceConfigurator
    {
        byte[] getKey(byte keyId, uint primaryIndex, uint secondaryIndex, App.Ble.FirmwareVersion version);

        Task updateConfigurationTime(long configurationTime, uint primaryIndex, uint secondaryIndex);

        Task updateSilentMode(ResponseUIType responseUIType, uint primaryIndex, uint secondaryIndex);

        Task updateUniversalSupport(bool universalSupport, uint primaryIndex, uint secondaryIndex);
    }
}
