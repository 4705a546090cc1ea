/*
 * Declares update calls for configuration time, universal support and silent mode, each keyed by
 * major, minor and uuid, plus a transport-key getter.
 */
namespace com.cyrodor.wallet.authV2.Models
{
    public interface ICreatorSensorShared
    {
        void updateConfigurationTime(long time, uint major, uint minor, string uuid);
        void updateUniversalSupport(bool enableUniversal, uint major, uint minor, string uuid);
        void updateSilentMode(int responseValue, uint major, uint minor, string uuid);
        string getTransportKey(uint aesKey, uint serial);
    }
}
