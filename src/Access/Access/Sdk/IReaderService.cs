/*
 * Declares the reader session service contract. It covers registering handlers for sensor changes
 * and for HF disconnect or lost connection, sending configuration and maintenance commands to a
 * Reader, reading device details back, and fetching or storing reader, sensor profile and Wi-Fi
 * profile records. Command methods that report progress take an Action<PelririoConfigContext>, and
 * many wrap their result in a PelririoTransportContext. Device reads take an LfRequestContext
 * instead. Many members accept an optional ulong session id that defaults to 0.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Plugin.BLE.Abstractions.EventArgs;
using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;

namespace Access.Sdk
{
    /// <summary>
    /// Extends ISessionService, so any implementation can also be used wherever a plain session
    /// service is expected.
    /// </summary>
    public interface IReaderService : ISessionService
    {
        /// <summary>
        /// Sensor change handlers are added and removed as a pair; keep the delegate passed here so
        /// the same one can be passed to RemoveActionSensorChanged.
        /// </summary>
        void addActionSensorChanged(Action<SensorChangeInfo> sensorsChanged);

        void RemoveActionSensorChanged(Action<SensorChangeInfo> sensorsChanged);

        /// <summary>
        /// The handler receives the Reader, the AccessEvent, a nullable DeviceConnectionState that
        /// handlers must allow to be null, and the BuildingAccess.
        /// </summary>
        void setActionDisconnect(
            Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> HFDisconnected);

        /// <summary>
        /// Takes the same handler signature as setActionDisconnect, so one method can be passed to
        /// both.
        /// </summary>
        void setActionLostConnect(
            Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> HFLostConnection);

        /// <summary>
        /// When no fallback type is given, the fallback is Unknow, as in ReaderManager.Config.
        /// </summary>
        Task<PelririoTransportContext<ConfigResult>> config(Reader sensor,
            Action<PelririoConfigContext> handleState,
            ReaderConfigType type,
            ReaderConfigType fallbackType = ReaderConfigType.Unknow,
            ulong sessionID = 0);

        /// <summary>
        /// Returns the same ConfigResult transport context as config, but takes no config or
        /// fallback type.
        /// </summary>
        Task<PelririoTransportContext<ConfigResult>> reset(Reader sensor,
            Action<PelririoConfigContext> handleState,
            ulong sessionID = 0);

        /// <summary>
        /// Returns the Reader directly rather than a transport context.
        /// </summary>
        Task<Reader> createUpdate(Reader sensor, ulong sessionID = 0);

        /// <summary>
        /// This and the command methods below share one shape: Reader, progress handler, then
        /// optional session id.
        /// </summary>
        Task<PelririoTransportContext<Nothing>> restartHidReader(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);

        /// <summary>
        /// The CLI variants yield a string payload, while restart, power cycle and reboot yield
        /// Nothing.
        /// </summary>
        Task<PelririoTransportContext<string>> sendCLICommand(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);

        Task<PelririoTransportContext<string>> sendLocateByCLICommand(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);

        Task<PelririoTransportContext<string>> sendCLICommandAndReboot(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);

        Task<PelririoTransportContext<Nothing>> powerCycleRModule(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);

        Task<PelririoTransportContext<Nothing>> reboot(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);

        /// <summary>
        /// With both LED states left at NONE, only the enable flag is applied and the
        /// connected and power LED behaviour stays as it was.
        /// </summary>
        Task<PelririoTransportContext<Nothing>> enableLed(Reader sensor, bool enable,
            Action<PelririoConfigContext> handleState, ConfigLed connectedState = ConfigLed.NONE,
            ConfigLed powerState = ConfigLed.NONE, ulong sessionID = 0);

        /// <summary>
        /// Identifies the sensor by id rather than by Reader; userId is -1 when the caller omits
        /// it.
        /// </summary>
        Task<Reader> requestOtpPin(long sensorId, long userId = -1, ulong sessionID = 0);

        /// <summary>
        /// Takes a ManagementContextV2 instead of a progress handler; onConfigUniversal is optional
        /// and may be null.
        /// </summary>
        Task<PelririoTransportContext<ConfigResultCode>> configBaseValue(Reader sensor,
            ManagementContextV2 contextV2, Action onConfigUniversal = null, ulong sessionID = 0L);

        /// <summary>
        /// Unlike most command methods, it takes neither a progress handler nor a session id.
        /// </summary>
        Task<PelririoTransportContext<Nothing>> writeSensorProfileConfig(Reader sensor,
            SensorProfile sensorProfile);

        /// <summary>
        /// Yields a long number derived from the given user and card system key.
        /// </summary>
        Task<long> generateDeviceNumber(User user, long cardSystemKey, ulong sessionID = 0L);

        Task<PelririoTransportContext<Nothing>> enableDFU(Reader sensor);

        /// <summary>
        /// Shares its parameter list with updateOSDPInfo.
        /// </summary>
        Task<PelririoTransportContext<Nothing>> sendCustomOSDPConfig(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);
        
        Task<PelririoTransportContext<Nothing>> updateOSDPInfo(Reader sensor,
            Action<PelririoConfigContext> handleState, ulong sessionID = 0);
        
        /// <summary>
        /// Create reader from beacon
        /// </summary>
        /// <param name="major">Major value of beacon</param>
        /// <param name="minor">Minor value of beacon</param>
        /// <param name="identifier">Identifier of the BLE beacon.</param>
        Task<Reader> generate(int major, int minor, Guid identifier);

        /// <summary>
        /// Disconnect HF Access
        /// </summary>
        /// <param name="accessEvent">Access Event contain information of original HF connection</param>
        Task disconnectHf(AccessEvent accessEvent);

        /// <summary>
        /// Command to calibration the current RSSI
        /// </summary>
        /// <param name="samples">Sample of RSSI</param>
        /// <param name="minSample">Minimum sample of RSSI in samples param</param>
        int? calibrationRSSI(IList<int> samples, int minSample = 5);

        /// <summary>
        /// runInOneSession defaults to false here but to true in getSensorVersion, so relying on
        /// defaults gives the two calls different settings.
        /// </summary>
        Task<OSDPConf> getOSDPInfo(Reader sensor, LfRequestContext lfContext, bool runInOneSession = false);
       
        Task<BitTransformation> getBitTransformationConfig(
            Reader sensor, LfRequestContext lfContext);

        /// <summary>
        /// Returns the configuration info as raw bytes with no typed wrapper.
        /// </summary>
        Task<byte[]> getDevConfigInfo(Reader sensor, LfRequestContext lfContext);
        
        Task<IList<Reader>> getExtenderReaders(Reader sensor);

        Task<PelririoTransportContext<Nothing>> getConfigSupportTags(Reader sensor,
            LfRequestContext lfContext);
        
        Task<PelririoTransportContext<Nothing>> readPelririoInfo(Reader sensor,
            LfRequestContext lfContext);

        /// <summary>
        /// Configuration here is the CardSimLib proto type, selected by the alias in the using
        /// directives.
        /// </summary>
        Task<PelririoTransportContext<Configuration>> getCurrentConfiguration(Reader sensor,
            LfRequestContext lfContext);

        /// <summary>
        /// Unlike the other reads, the context comes before the Reader; long.MinValue is the
        /// default when no server config time is known.
        /// </summary>
        Task<PelririoTransportContext<Nothing>> readWifiInfo(
            LfRequestContext lfContext,
            Reader sensor, long lastConfigTimeFromServer = long.MinValue);

        Task<SensorVersion> getSensorVersion(Reader sensor, LfRequestContext lfContext,
            bool runInOneSession = true);

        /// <summary>
        /// Despite its name, it yields a SensorTemperature.
        /// </summary>
        Task<SensorTemperature> getSensorOperationInfo(Reader sensor, LfRequestContext lfContext);

        /// <summary>
        /// Shares its parameters and ConfigResultCode result with factoryReset and configBaseValue,
        /// minus the callback.
        /// </summary>
        Task<PelririoTransportContext<ConfigResultCode>> generateTransportKey(Reader sensor,
            ManagementContextV2 context, ulong sessionID = 0L);

        Task<SamDetail> getSamDetail(Reader sensor, LfRequestContext lfContext);
        
        Task<PelririoTransportContext<ConfigResultCode>> factoryReset(Reader sensor,
            ManagementContextV2 managementContextV2, ulong sessionID = 0L);


        /// <summary>
        /// Synchronous; the AES key is optional and defaults to null.
        /// </summary>
        IPelririoAesExchanger getPelririoAesExchanger(Reader sensor, string aesKey = null);

        Task<long> fetchPelririoProgramTime(
            Reader sensor, ulong sessionID = 0
        );

        /// <summary>
        /// Returns the full list, while the paging variant adds a filter string and the key variant
        /// fetches a single profile.
        /// </summary>
        Task<IList<SensorProfile>> getSensorProfiles(
            User user,
            ulong sessionID = 0);

        Task<IList<SensorProfile>> getSensorProfilesPaging(
            User user, string filterBuilder, ulong sessionID = 0);


        Task<SensorProfile> getSensorProfileByKey(
            User user,
            long sensorProfileKey,
            ulong sessionID = 0);

        /// <summary>
        /// Get all Reader status install 1 & install 2
        /// </summary>
        Task<IList<Reader>> getInstallingReaders();
        
        /// <summary>
        /// Get specific reader by Card system Support Keypad
        /// </summary>
        /// <param name="id">Specific reader</param>
        Task<IList<Reader>> fetchByCardSystemSupportKeypad(long id, User user = null, ulong sessionID = 0);

        /// <summary>
        /// runInOneSession defaults to false here, as in getOSDPInfo.
        /// </summary>
        Task<IList<WifiSSIDModel>> getWifiSSID(
            Reader sensor,
            ulong sessionID = 0,
            bool runInOneSession = false
        );

        /// <summary>
        /// Mirrors the sensor profile queries, but none of the Wi-Fi profile calls take a User.
        /// </summary>
        Task<IList<WifiProfileModel>> getWifiProfiles(ulong sessionID = 0);

        Task<IList<WifiProfileModel>> getWifiProfilesPaging(string filterPaging, ulong sessionID = 0);

        Task<WifiProfileModel> getWifiProfilesByKey(long wifiProfileKey, ulong sessionID = 0);

        /// <summary>
        /// Synchronous check; baID defaults to -1 when omitted.
        /// </summary>
        bool hasPKIConnected(long baID = -1);

        /// <summary>
        /// Get sample rssi base on delay time
        /// </summary>
        /// <param name="sensor">Sensor want to get sample rssi</param>
        /// <param name="delayTime">Delay time to read all sample rssi from sensor</param>
        /// <returns>List of sample rssi from reader</returns>
        Task<IList<int>> getSampleRSSI(Reader sensor, TimeSpan delayTime);

        /// <summary>
        /// Takes the previously known Reader alongside the serial number.
        /// </summary>
        Task<Reader> fetchBySerial(string serialNumber, Reader old, ulong sessionID = 0);

        Task<Reader> set(Reader sensor);

        /// <summary>
        /// The only synchronous member among the set, get and delete calls.
        /// </summary>
        Reader get(long id);

        Task<Reader> deleteAsync(long id);

        /// <summary>
        /// The condition is optional and defaults to null.
        /// </summary>
        Task deleteAllAsync(Func<Reader, bool> condition = null);

        Task<string> downloadSelfEnrollmentImage(string mediaCode);

        /// <summary>
        /// Here the session id parameter, spelled sessionId, has no default and must be passed.
        /// </summary>
        Task<Reader> fetch(Reader currentReader, ulong sessionId);
    }
}
