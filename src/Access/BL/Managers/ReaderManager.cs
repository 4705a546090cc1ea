/*
 * Keeps the app's stored readers and drives each door and computer-login access to them over BLE.
 * Access picks a path for each open: it refuses readers under configuration or during a PKI
 * disconnect, sends PKI-capable card formats through AccessHfHelper, stops readers that need a
 * config update, and hands the rest to the LF helper. Every access runs through
 * AccessControl.access for the connected device, and callers turn an IsActive or IsLocked outcome
 * into Busy. The HF path records live PKI links in iConnectedPKI and raises events from its card
 * callbacks, with Reconnecting holding those reports back while autoReconnect waits. Server
 * creates and updates go through the reader client, and the returned reader is then stored
 * locally. Lower-level members set up the shared secure BLE session, send APDU commands, post card
 * replays, and build the hex payloads that are written to readers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.DB.Entity;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Cyteno.Core.Services;
using Plugin.BLE;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.VersionTracking;
using ReaderManagerHelper = com.cyrodor.Access.BL.Managers.Helper.ReaderManagerHelper;
using ResponseUIType = Cyrodor.ZalleRix.CardSimLib.Proto.ResponseUIType;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Reader = com.cyrodor.Access.Models.Reader;
using Configuration = com.cyrodor.Access.Models.Configuration;
using Cyteno.Core.Extensions;
using App.Bluetooth;
using com.cyrodor.Access.Models.BLE;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
        private const string TAG = nameof(ReaderManager);
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(TAG);

        private const string STATUS_ACCESS_DENIED = "ACCESS_DENIED";
        private const string STATUS_SUCCESS = "SUCCESS";

        private const string DISCONNECT = "DISCONNECT";

        private const string GEN_AUTH_TYPE = "GEN_AUTH_TYPE";
        private const string GEN_AUTH_KEY_TYPE = "GEN_AUTH_KEY_TYPE";

        private const string GEN_AUTH_TYPE_WIN = "GEN_AUTH_TYPE_WIN";
        private const string GEN_AUTH_KEY_TYPE_WIN = "GEN_AUTH_KEY_TYPE_WIN";

        private const string GET_BOOTLOADER_COMMAND = "FF41000000";
        private const string GET_MAC_ADDR_COMMAND = "FF39000000";
        private const string GET_HARDWARE_COMMAND = "FF40000000";
        private const string GET_OSDP_COMMAND = "FF6B000000";

        private const ushort WIFI_BUILD_NUMBER_SUPPORT_SSID_FACTORY_CONFIG = 6;

        public const string ACTION_OPEN_DOOR = "OPEN_DOOR";
        public const string ACTION_COMPUTER_LOGIN = "COMPUTER_LOGIN";
        public const string ACTION_WINDOW_HELLO = "WINDOW_HELLO";
        public const string ACTION_LEASHING_V3_CONFIRM = "LEASHING_V3_CONFIRM";

        private const int MIN_SAMPLE_TO_CALIBRATION = 5;

        private const int TIMEOUT_READ_COMMAND = 3000; // 3 seconds timeout

        public const int WATCH_DOG_TIMEOUT = 7000;

        private const int AUTO_RECONNECT_SECONDS = 5;

        private const int AUTO_RECONNECT_TIME = 2;
        public const string NFC_TYPE = "PHONE_NFC";
        private const int DEFAULT_RETRY = 4;
        private const string LF_TYPE = "LF";
        private const string PIV_TYPE = "PIV";
        private const string WIEGAND_TYPE = "WIEGAND";
        private const string NON_ID_FOR_OLD_FIRMWARE = "NON_ID_FOR_OLD_FIRMWARE";

        public const int OSDP_SECURE_OPTION_OPTINAL_INDEX = 0;
        public const int OSDP_SECURE_OPTION_FULL_INDEX = 1;
        public const int OSDP_SECURE_INSTALL_INDEX = 2;

        private const int TIME_DELAY_READ_WIFI = 3000;
        private const int TIME_DELAY_CONFIG_UNIVERSAL = 5000;

        /// <summary>
        /// Set only inside DisconnectHf's locked check and cleared in its finally. While it is
        /// true, Access answers Connect without touching the reader.
        /// </summary>
        private bool iDisconnectExcuting = false;

        /// <summary>
        /// Gate for every reader exchange in this class. Its result's IsActive or IsLocked flag is
        /// read as "busy".
        /// </summary>
        public RevokedSessionTracker AccessControl { get; } = new RevokedSessionTracker();

        public event EventHandler<BuildingAccess> ReaderConnected;
        public event EventHandler<BuildingAccess> ReaderDisconnected;

        /// <summary>
        /// Called from the HF disconnect handler, and only once the card had connected and no loss
        /// had been seen.
        /// </summary>
        public Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> HFDisconnected { get; set; }
        /// <summary>
        /// Called from the HF lost handler only when autoReconnect did not see the device come
        /// back.
        /// </summary>
        public Action<Reader, AccessEvent, DeviceConnectionState?, BuildingAccess> HFLostConnection { get; set; }
        public event Action<DoorState, String, BuildingAccess> LogHandle;

        public event StartOpenDoor OnStartOpenDoor;
        public event StartOpenDoor OnStopOpenDoor;
        public event StartOpenDoor OnStartVibrate;

        /// <summary>
        /// A new source is created for each HF access. DisconnectHf cancels the latest one.
        /// </summary>
        private CancellationTokenSource hfCardCancellationTokenSource;

        private readonly IEntityCache<Reader, ReaderEntity> _repository;

        public static IList<string> TagsForLogging
        {
            get => tagsForLogging;
            set => tagsForLogging = value;
        }

        /// <summary>
        /// Set while a PKI card link is up. The outer finally of AccessHfHelper clears it on every
        /// exit.
        /// </summary>
        public Reader PKIReaderConnected { get; set; }

        /// <summary>
        /// Response modes reported per identifier, kept until a reader with matching major/minor
        /// asks for them. There is at most one entry per identifier.
        /// </summary>
        private IList<ResponseUI> ResponseModeCacheList = new List<ResponseUI>();

        public event Action<SensorChangeInfo> ReadersChanged;

        private IList<string> oneCommandLoggingTags = new List<string>();

        /// <summary>
        /// Identifiers of readers being configured. Access refuses these with Busy.
        /// </summary>
        private readonly HashSet<string> iConfigReaders = new HashSet<string>();
        /// <summary>
        /// Building access ID mapped to the name of the reader whose PKI link is up.
        /// HasPKIConnected reads it, and DisconnectHf acts only when it is non-empty.
        /// </summary>
        private readonly IDictionary<long,string> iConnectedPKI = new Dictionary<long, string>();
        /// <summary>
        /// The event reported by the next HF disconnect or loss. DisconnectHf sets it, and both
        /// handlers put it back to CONFIRM after reporting.
        /// </summary>
        private AccessEvent iAccessEvent = AccessEvent.CONFIRM;

        /// <summary>
        /// True while the lost handler waits in autoReconnect. During that time updateConnectedPKI
        /// and onLogHandle do nothing beyond OnStopOpenDoor.
        /// </summary>
        public bool Reconnecting { get; set; }
        
        /// <summary>
        /// Writes the same accessible list onto each stored reader of the card system, and stores
        /// each one with a separate Update call, so a failure partway leaves the earlier readers
        /// already updated.
        /// </summary>
        public async Task UpdateAccessibleCardSystemIDs(long cardSystemId, IList<long> accessibleCardSystemIDs)
        {
            IList<Reader> readers = await ManagerRegistry.Readers.GetListByCardSystemId(cardSystemId);
            foreach (Reader r in readers)
            {
                r.AccessibleCardSystemIDs = accessibleCardSystemIDs;
                await ManagerRegistry.Readers.Update(r);
            }
        }

        protected override async Task<Reader> doSet(Reader obj)
        {
            // With obj null the null-conditionals log empty fields, and obj is then passed to the
            // base unchanged.
            Log.Privacy(TAG, "doSet.... readerId=" + obj?.ID + ";  readerIdentifier=" + obj?.Identifier + ";  readerName=" + obj?.Name + "; readerFriendlyName" + obj?.FriendlyName + "; readerSerial" + obj?.Serial);
            return await base.doSet(obj);
        }

        /// <summary>
        /// Wraps an open result for the door report. Status is true only for Success, and Action is
        /// always ACTION_OPEN_DOOR, whatever the request type is.
        /// </summary>
        private AuthenticationResult buildAuthenticationResult(OpenResult openResult, Reader reader, BuildingAccess buildingAccess, string openDoorType = LF_TYPE, bool isOverDESFire = false)
        {
            var openDoorResult = new OpenDoorResult(openResult, reader.GetName())
            {
                IsOverDESFire = isOverDESFire
            };
            var authenticationResult = new AuthenticationResult(openDoorResult, reader)
            {
                BuildingAccess = buildingAccess,
                ReportInfo = new AccessReportInfo()
                {
                    Status = openResult == OpenResult.Success,
                    OpenDoorRequest = openDoorType,
                    Action = ACTION_OPEN_DOOR,
                    OpenResult = openResult
                }
            };
            return authenticationResult;
        }

        private async Task<AuthenticationResult> AccessLfHelper(BuildingAccess ba, Reader reader, OpenDoorType openType, LfRequestContext lfContext)
        {
            // This is the LF path of Access. The outcome's Value is returned even when the tracker
            // reports the device busy.
            return (await AccessControl
                .access(lfContext.connectedDevice,
                    () => ReaderManagerHelper.AccessLfHelper(ba, reader, openType, lfContext), false)).Value;
        }

        public async Task<AuthenticationResult> Access(BuildingAccess ba, Reader reader, OpenDoorType openType, LfRequestContext lfContext)
        {
            // A reader being configured is in iConfigReaders from the start of ConfigSecure until
            // its finally. Access attempts during that window fail with Busy instead
            // of talking to the reader.
            if (iConfigReaders.Contains(reader.Identifier))
            {
                Log.Error(TAG, "Access: iConfigReaders.contains: " + reader.Identifier);
                var openDoorResult =  new OpenDoorResult(OpenResult.Busy, reader.GetName());
                var authenticationResult = new AuthenticationResult(openDoorResult, reader);
                return authenticationResult;
            }

            // Scanning and beacons are turned off before anything else, including on the refusal
            // paths below.
            await AppManager.GetInstance().TurnScanningAndBeaconOff();

            LogInfo($"Access... isServerAvailable ? {lfContext.isServerAvailable}");
            
            var connectedDevice = CrossBluetoothLE.Current.Adapter.ConnectedDevices;
            Log.Debug(TAG, $"connectedDevice = {connectedDevice.Count}");

            if (iDisconnectExcuting)
            {
                Log.Error(TAG, "disconnecting below close reader");
                var openDoorResult = new OpenDoorResult(OpenResult.Connect, reader.GetName());;
                var authenticationResult = new AuthenticationResult(openDoorResult, reader);
                return authenticationResult;
            }

            // This runs before the path choice, so a non-auto open already carries the request
            // response mode whichever path follows.
            applyAutoOrRequest(ba, reader, openType);

            string version = VersionTracking.CurrentVersion;
            var prefix = ReaderService.LATEST_CONFIG_VERSION;
            Log.Error("HexString", $"App{prefix} with app {version} compare with {reader.ServerConfig}. " +
                                  $"Air config: {lfContext.airConfigStatus()}" +
                                  $"UniversalConfig: {lfContext.usefUniversalConfig}" +
                                  $"OneCommand: {lfContext.oneCommandConfig}");

            // PKI card formats take precedence: they skip the config-update check and report their
            // open under the PIV_TYPE request.
            if (ReaderManagerHelper.isSupportPki(ba.CardSystem.CardFormat.TypeMapped, reader))
            {
                Log.Error(TAG, "type equal 'PIV or DESFIRE'");
                var authenResult = await AccessControl
                    .access(lfContext.connectedDevice, async () 
                        => await AccessHfHelper(ba, reader, lfContext));
                return buildAuthenticationResult(authenResult.Value.Result, reader, ba, PIV_TYPE, authenResult.Value.IsOverDESFire);
            }
            
            // A reader whose stored config is out of date is not opened. It returns
            // FAILED_UPDATING so the caller can run the full config first.
            if (lfContext.needUpdateConfig(reader))
            {
                Log.Error(TAG, "Do full-config");
                var openDoorResult = new OpenDoorResult(OpenResult.FAILED_UPDATING, reader.GetName());
                var authenticationResult = new AuthenticationResult(openDoorResult, reader);
                return authenticationResult;
            }

            return await AccessLfHelper(ba, reader, openType, lfContext);
        }

        private async Task<OpenDoorResult> AccessHfHelper(BuildingAccess ba, Reader reader, LfRequestContext lfContext,
            Action<Reader, BuildingAccess> onConnected = null,
            Action<AccessReportInfo> onSendAccessReport = null,
            bool handleTapOutInCentralMode = false)
        {
            LogInfo("AccessPKI()");
            var readerName = reader.GetName();
            // The starting value Fail is what is returned for a non-PKI format, a missing
            // certificate, or a helper error.
            var result = new OpenDoorResult(OpenResult.Fail, readerName);
            var cert = ba.Certificates;
            var cardFormatType = ba.CardSystem.CardFormat.TypeMapped;

            try
            {
                // A PKI reader without certificates cannot authenticate, so the result stays Fail
                // and only the outer finally runs.
                if (ReaderManagerHelper.isSupportPki(cardFormatType, reader) && cert == null)
                {
                    LogInfo("AccessPKI() cert == null ");
                    result = new OpenDoorResult(OpenResult.Fail, reader.GetName());
                }
                else
                {
                    LogInfo("AccessPKI() cert != null ");
                    var connect = false;
                    try
                    {
                        if (ReaderManagerHelper.isSupportPki(cardFormatType, reader))
                        {
                            LogInfo("AccessPKI() type equal CardTypeLib.PIV");
                        }
                        else
                        {
                            LogInfo("AccessPKI()  we don't have mifare yet");
                            return result;
                        }

                        // A fresh source for each HF access, which is what DisconnectHf cancels.
                        hfCardCancellationTokenSource = new CancellationTokenSource();
                        var isConnected = false;
                        var isDisconnect = false;
                        var isLost = false;

                        // For a plain access the open-door and vibrate events fire right away. For
                        // leashing they wait until cardConnectedAction sees the card.
                        if (!lfContext.isLeashingService)
                        {
                            LogInfo("AccessPKI() !lfContext.isLeashingService");
                            OnStartOpenDoor?.Invoke(reader, "", ba);
                            OnStartVibrate?.Invoke(reader, "", ba);
                        }

                        var appletContext = new AppletContextV2()
                        {
                            cardConnectedAction = () =>
                            {
                                LogInfo("AppletContextV2 AccessPKI() RunApplet  cardConnectedAction ");
                                if (lfContext.isLeashingService)
                                {
                                    OnStartOpenDoor?.Invoke(reader, "", ba);
                                    OnStartVibrate?.Invoke(reader, "", ba);
                                }

                                // Recorded so that the disconnect and lost handlers report only a
                                // link that actually came up.
                                isConnected = true;
                                updateConnectedPKI(true, ba, readerName);
                                LogInfo("AccessPKI() RunApplet  updateConnectedPKI ");
                                PKIReaderConnected = reader;

                                if (onConnected != null)
                                {
                                    LogInfo("AccessPKI() RunApplet  onConnected ");
                                    // connect marks that onConnected ran, which makes the inner
                                    // finally send the matching "disconnected" report.
                                    connect = true;
                                    onConnected(reader, ba);
                                    onSendAccessReport?.Invoke(new AccessReportInfo(true, "Network Access Connected", ACTION_COMPUTER_LOGIN, 0, "", OpenResult.Success, true));
                                }
                            },
                            disconnectHandler = () =>
                            {
                                LogInfo("AppletContextV2 AccessPKI() RunApplet  disconnect ");
                                // The disconnect and lost flags make the two handlers exclusive:
                                // whichever fires first reports, and the other, seeing its peer's
                                // flag, stays silent.
                                isDisconnect = true;
                                if (isConnected && !isLost && HFDisconnected != null)
                                {
                                    HFDisconnected(reader, iAccessEvent, DeviceConnectionState.Disconnected, ba);
                                    iAccessEvent = AccessEvent.CONFIRM;
                                }
                            },
                            lostHandler = async () =>
                            {
                                LogInfo("AppletContextV2 AccessPKI() RunApplet  lost ");
                                isLost = true;
                                if (isConnected && !isDisconnect && HFLostConnection != null)
                                {
                                    // Reconnecting stays true while autoReconnect waits up to
                                    // AUTO_RECONNECT_TIME × AUTO_RECONNECT_SECONDS = 2 × 5 s = 10
                                    // s. During that time updateConnectedPKI and onLogHandle are
                                    // suppressed.
                                    Reconnecting = true;
                                    var reconnected = await autoReconnect(ba, reader, lfContext);
                                    Reconnecting = false;
                                    if (!reconnected)
                                    {
                                        // Only an unrecovered loss is reported and removes the PKI
                                        // record. After a reconnect the session is treated as
                                        // continuing.
                                        HFLostConnection(reader, iAccessEvent, DeviceConnectionState.Lost, ba);
                                        updateConnectedPKI(false, ba, null);
                                    }

                                    iAccessEvent = AccessEvent.CONFIRM;
                                }
                            },
                            accessReport = () => { },
                            autoConnect = ba.Custom.AutoStatus == AutoAuthenticateStatus.On,
                            readerHandleTapOut = true,
                            retry = Configuration.Get().BleFailedAttempts,
                            sendInitPackage = false,
                            pin = Configuration.Get().Passcode.Secret
                        };

                        // The helper answers a failure with an error detail rather than an exception.
                        var error = await AuthEngineRegistry.get<IAuthV2Helper>().accessHfHelper(cert.mapAuthV2(), lfContext, appletContext);
                        // A non-null error leaves result at Fail. Exceptions instead go to the
                        // catch, which maps them with GetReason.
                        if (error == null)
                        {
                            result = new OpenDoorResult(OpenResult.Success, readerName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(TAG, "Access Exception: " + ex);
                        // The catch returns, but both finally blocks still run after it.
                        updateConnectedPKI(false, ba, null);
                        return new OpenDoorResult(GetReason(ex), reader.GetName());
                    }
                    finally
                    {
                        LogInfo("AccessPKI() PKI finnally 1");
                        // Ends a session that reached onConnected. onConnected(null, null) signals
                        // the end, DISCONNECT is logged, and the final report carries the result's
                        // status.
                        if (connect)
                        {
                            onConnected?.Invoke(null, null);
                            onLogHandle(DoorState.Info, DISCONNECT, ba);
                            // While a reconnect is in progress the PKI record is kept, so
                            // HasPKIConnected stays true through the retry.
                            if (!Reconnecting)
                            {
                                updateConnectedPKI(false, ba, null);
                            }

                            var reportInfo = new AccessReportInfo(result.Result.Equals(OpenResult.Success), "Network Access Disconneted", ACTION_COMPUTER_LOGIN, 0, "", result.Result, true);
                            onSendAccessReport?.Invoke(reportInfo);
                        }
                    }
                }
            }
            finally
            {
                LogInfo("AccessPKI() finally 2 ");
                PKIReaderConnected = null;
                // This runs on every exit path, including the early returns and the exception
                // return above.
                await AppManager.GetInstance().ApplyState(ConnectionState.Disconnected);
            }

            LogInfo("AccessPKI() return result");
            return result;
        }

        public async Task<PelririoTransportContext<Nothing>> ReadPelririoInfo(Reader reader, LfRequestContext lfContext)
        {
            var state = await AccessControl.access<PelririoTransportContext<Nothing>>(lfContext.connectedDevice,
                () => ReaderManagerHelper.ReadPelririoInfoHelper(reader, lfContext, -1, false, false), false);

            // Success needs a free tracker and a successful read. Because && short-circuits, Value
            // is not read in the busy case. Desfire falls back to false when there is no value.
            return new PelririoTransportContext<Nothing>(
                !state.IsActive && !state.IsLocked && state.Value.isSuccess,
                state.Value?.isOverDesfire ?? false);
        }

        public void SendAccessReport(BuildingAccess ba, Reader reader, AccessReportInfo accessReportInfo)
        {
            // A null info sends nothing. Otherwise the report is built, flagged and sent on a
            // background task that the caller does not await, so failures there never reach the
            // caller.
            if (accessReportInfo != null)
            {
                Task.Run(async () =>
                {
                    var report = await createAccessReport(ba, reader, accessReportInfo);
                    setReportCert(report, accessReportInfo.KeyType);
                    await ManagerRegistry.AccessReports.SendEvent(report);
                });
            }
        }

        public async Task<Reader> CreateUpdate(Reader reader, CancellationToken cancellationToken = default)
        {
            // The stamp is in local-time ticks and is applied before choosing between create and
            // update.
            reader.UpdatedDate = DateTime.Now.Ticks;
            reader.UpdatedBy = CurrentAccount.ID;

            // A positive ID means the server already knows the reader. Otherwise it is created
            // under the current account.
            if (reader.ID > 0) await Update(reader, cancellationToken);
            else
            {
                reader.AccountId = CurrentAccount.ID;
                reader = await Create(reader, cancellationToken);
            }

            return reader;
        }

        public async Task<bool> UploadEnterpriseCert(Reader reader,
            CancellationToken cancellationToken = default)
        {
            // Readers without enterprise support return false without any server call. An
            // exception from the upload reaches the caller.
            if (reader.IsSupportUploadEnterprise())
            {
                Log.Error(TAG, $"UploadEnterpriseCert: Starting uploadEnterpriseCert {reader.Identifier}");
                await uploadCertificateV4(reader, cancellationToken);
                Log.Error(TAG, $"UploadEnterpriseCert: Finish uploadEnterpriseCert {reader.Identifier}");

                return true;
            }

            return false;
        }

        public async Task DisconnectHf(AccessEvent accessEvent)
        {
            // Nothing happens unless a PKI link is recorded.
            if (iConnectedPKI != null && iConnectedPKI.Count > 0)
            {
                var canDisconnect = false;
                // Double-checked flag: the outer test skips the lock in the common case, and the
                // test inside LockerDisconnect lets only one concurrent caller go on.
                if (!iDisconnectExcuting)
                {
                    lock (LockerDisconnect)
                    {
                        if (!iDisconnectExcuting)
                        {
                            iDisconnectExcuting = true;
                            canDisconnect = true;
                        }
                    }
                }

                if (canDisconnect)
                {
                    try
                    {
                        LogInfo("DisconnectHf()");
                        // The records are cleared before cancelling, so HasPKIConnected is already
                        // false while the handlers run.
                        iConnectedPKI.Clear();
                        if (hfCardCancellationTokenSource != null)
                        {
                            // accessEvent is stored before Cancel so that the disconnect or lost
                            // handler reports it instead of CONFIRM.
                            iAccessEvent = accessEvent;
                            hfCardCancellationTokenSource.Cancel();
                        }
                    }
                    finally
                    {
                        iDisconnectExcuting = false;
                        LogInfo("DisconnectHf() finally");
                    }
                }
            }
        }

        public Reader GetMainReaderByMacAddess(string macAddress)
        {
            // Matches either the reader's own or its master identifier, but skips a reader reached
            // through its helper address, so the main reader is returned.
            return _repository
                .Select(entity => entity.Identifier == macAddress || entity.MasterIdentifier == macAddress, int.MaxValue, false)
                .FirstOrDefault(r => !string.Equals(r.HelperIdentifier, macAddress));
        }

        public Reader GetReaderByMacAddess(string macAddress)
        {
            // Same match without the helper exclusion. The first match wins, which may be a reader
            // whose helper identifier equals the address.
            return _repository
                .Select(entity => entity.Identifier == macAddress || entity.MasterIdentifier == macAddress, int.MaxValue, false)
                .FirstOrDefault();
        }

        public Reader GetNormalSensor(string identifier)
        {
            // Universal sensors that share the identifier are left out.
            return _repository
                .Select(entity => entity.Identifier == identifier, int.MaxValue, false)
                .Where(reader => !reader.IsUniversalSensor)
                .FirstOrDefault();
        }

        /// <summary>
        /// After a lost PKI link: up to AUTO_RECONNECT_TIME times, waits AUTO_RECONNECT_SECONDS and
        /// checks whether the reader's device is connected again.
        /// </summary>
        private async Task<bool> autoReconnect(BuildingAccess ba, Reader reader, LfRequestContext lfContext)
        {
            for (var attempt = 0; attempt < AUTO_RECONNECT_TIME; attempt++)
            {
                await Task.Delay(TimeSpan.FromSeconds(AUTO_RECONNECT_SECONDS));
                // A device counts as back when its Id equals lfContext.guidDevice. The first
                // attempt looks only after the first 5 s delay.
                if (CrossBluetoothLE.Current.Adapter.ConnectedDevices.Any(device => device.Id == lfContext.guidDevice))
                {
                    LogInfo("autoReconnect() reconnected after attempt " + (attempt + 1));
                    // The lost handler sets Reconnecting before calling this, so this call only
                    // raises OnStopOpenDoor and leaves iConnectedPKI as it was.
                    updateConnectedPKI(true, ba, reader.GetName());
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps a one-command config's single output (tag 29, sensorOutput) and its output bitmask
        /// (tag 38, sensorOutputBitmask) in step: a config that holds only one of them gets the
        /// other derived from it, output n being bit n-1 (Rfid = 1 is bit 0).
        /// </summary>
        private void syncTag29Tag38(Cyrodor.ZalleRix.CardSimLib.Proto.Configuration configuration)
        {
            // A null configuration is left alone.
            if (configuration == null)
                return;

            if (configuration.ShouldSerializesensorOutput() && !configuration.ShouldSerializesensorOutputBitmask())
            {
                // Example: output 3 gives 1u << 2 = 4. OutputUnknown gets no bitmask.
                if (configuration.sensorOutput != Cyrodor.ZalleRix.CardSimLib.Proto.Configuration.CardOutput.OutputUnknown)
                    configuration.sensorOutputBitmask = 1u << ((int)configuration.sensorOutput - 1);
            }
            else if (!configuration.ShouldSerializesensorOutput() && configuration.ShouldSerializesensorOutputBitmask() && configuration.sensorOutputBitmask != 0)
            {
                var bit = 0;
                // The loop finds the lowest set bit. It ends because the branch requires a
                // non-zero mask. Example: mask 12 (binary 1100) stops at bit 2, giving output 3.
                while (((configuration.sensorOutputBitmask >> bit) & 1u) == 0)
                    bit++;
                configuration.sensorOutput = (Cyrodor.ZalleRix.CardSimLib.Proto.Configuration.CardOutput)(bit + 1);
            }
        }

        /// <summary>
        /// The stored readers of one card system.
        /// </summary>
        public Task<IList<Reader>> GetListByCardSystemId(long cardSystemId)
        {
            return GetAllAsync(r => r.CardSystemID == cardSystemId);
        }

        /// <summary>
        /// The account of the signed-in user; throws when no user is signed in.
        /// </summary>
        private Account CurrentAccount
        {
            get
            {
                var user = GetActiveUser(true);
                // Without a loaded account, an Account carrying only the user's AccountID stands
                // in, which is enough for the ID lookups here.
                return user.Account ?? new Account() { ID = user.AccountID };
            }
        }

        private static global::App.Auth.ReaderClient readerClient()
        {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences();
        }

        /// <summary>
        /// Creates the reader at the server and stores what the server returned.
        /// </summary>
        public async Task<Reader> Create(Reader reader, CancellationToken cancellationToken = default)
        {
            // If the server returns null, the local reader is stored as it was passed in.
            var created = await readerClient().Create(CurrentAccount.ID, GetActiveUser(true).ID, reader, cancellationToken);
            return await Set(created ?? reader);
        }

        /// <summary>
        /// Updates the reader at the server and stores what the server returned.
        /// </summary>
        public async Task<Reader> Update(Reader reader, CancellationToken cancellationToken = default)
        {
            var updated = await readerClient().Update(CurrentAccount.ID, GetActiveUser(true).ID, reader, cancellationToken);
            return await Set(updated ?? reader);
        }

        private Task<bool> uploadCertificateV4(Reader reader, CancellationToken cancellationToken = default)
        {
            return readerClient().UploadEnterpriseCert(GetActiveUser(true), reader, cancellationToken);
        }

        /// <summary>
        /// The open result an access failure reports: a timeout, a cancelled wait, a failed
        /// connection, or a plain failure.
        /// </summary>
        private static OpenResult GetReason(Exception ex)
        {
            // Both the system and the Plugin.BLE timeout types count as a timeout, as does a
            // cancelled token.
            if (ex is TimeoutException || ex is Plugin.BLE.Abstractions.Exceptions.TimeoutException || ex is OperationCanceledException)
                return OpenResult.Timeout;
            if (ex is Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException || ex is DeviceNotFoundException)
                return OpenResult.Connect;
            return OpenResult.Fail;
        }

        /// <summary>
        /// The access report of one door action: the reader, the credential, the signed-in user
        /// and what the info says happened, stamped now.
        /// </summary>
        private Task<AccessReport> createAccessReport(BuildingAccess ba, Reader reader, AccessReportInfo accessReportInfo)
        {
            // false is passed here, unlike the true used elsewhere. User may be null, which the
            // UserName access allows for.
            var user = GetActiveUser(false);
            var report = new AccessReport()
            {
                Reader = reader,
                ReaderID = reader.ID,
                ReaderName = reader.GetName(),
                SerialNumber = reader.Serial,
                SensorType = reader.SensorType,
                HardwareType = reader.HardwareType,
                BuildingAccessID = ba?.ID ?? -1,
                User = user,
                Status = accessReportInfo.Status,
                ErrorDetails = accessReportInfo.OpenResult,
                Request = accessReportInfo.OpenDoorRequest,
                TransactionId = accessReportInfo.TransactionId,
                BLEMode = accessReportInfo.BleMode,
                AppVersion = VersionTracking.CurrentVersion,
                Timestamp = DateTime.UtcNow.Ticks,
                Notes = new AccessReportNotes()
                {
                    Action = accessReportInfo.Action,
                    RequestType = accessReportInfo.RequestType,
                    UserName = user?.UserName,
                    ReaderName = reader.GetName()
                }
            };
            return Task.FromResult(report);
        }

        private void setReportCert(AccessReport rp, byte keyType)
        {
            LogInfo("setReportCert () " + keyType);
            // Each listed key type sets one note flag. Any other value leaves all four unset.
            switch (keyType)
            {
                case 154:
                    rp.Notes.Authentication = true;
                    break;
                case 157:
                    rp.Notes.Encryption = true;
                    break;
                case 156:
                    rp.Notes.Signing = true;
                    break;
                case 158:
                    rp.Notes.CardAuthentication = true;
                    break;
            }
        }

        private void updateConnectedPKI(bool isConnected, BuildingAccess ba, string readerName = null)
        {
            // OnStopOpenDoor fires on every call, including those during a reconnect that change
            // nothing else.
            OnStopOpenDoor?.Invoke(null, "", ba);
            if (Reconnecting) return;
            if (isConnected)
            {
                // The key is the building access ID, so a later connect for the same access
                // replaces the reader name.
                iConnectedPKI[ba.ID] = readerName;
                ReaderConnected.Invoke(this, ba);
            }
            else
            {
                iConnectedPKI.Remove(ba.ID);
                ReaderDisconnected.Invoke(this, ba);
            }
        }

        public void LogInfo(string message)
        {
            Cyteno.Core.Services.Log.Debug(TAG, $"Thread {Thread.CurrentThread.ManagedThreadId} - {message}");
        }

        private static byte[] getRssi(long TxPower)
        {
            // Only the low byte is kept. Example: TxPower -4 gives -4 & 0xFF = 252 (0xFC).
            return new byte[] { (byte)(TxPower & 0xFF) };
        }

        public bool HasPKIConnected(long baID)
        {
            return iConnectedPKI != null ? iConnectedPKI.ContainsKey(baID) : false;
        }

        void onLogHandle(string data, BuildingAccess ba)
        {
            onLogHandle(DoorState.Default, data, ba);
        }

        void onLogHandle(DoorState status, string data, BuildingAccess ba)
        {
            // Door-state logging is held back while a lost link is being retried.
            if (Reconnecting)
            {
                return;
            }
            if (LogHandle != null)
            {
                // The handler is run through the secondary credentials' RunnerHelper rather than
                // invoked directly.
                SessionState.GetInstance().GetSecondaryCredentials().RunnerHelper(() =>
                {
                    LogHandle(status, data, ba);
                });
            }
        }

        private void onHandleState(Action<PelririoConfigContext> handleState, ConfigState state, SensorConfiguration.ReaderConfigType type)
        {
            if (handleState != null)
            {
                // A null callback is skipped. The context always carries false in its third field.
                handleState(new PelririoConfigContext(state, type, false));
            }
        }

        public void UpdateResponseMode(Reader reader, string identifier)
        {
            // Only the cached report for this identifier is used. Without one the reader is left
            // unchanged.
            var item = ResponseModeCacheList.Where(x => x.Identifier.Equals(identifier)).FirstOrDefault();
            if (item == null)
            {
                LogInfo($"UpdateResponseMode cannot find the existed response UI");
                return;
            }

            // The cached major/minor must generate this reader's ID. Otherwise the report belongs
            // to a different reader.
            long generateReaderID = Reader.generateReaderID(Convert.ToInt32(item.Major), Convert.ToInt32(item.Minor));
            if (generateReaderID != reader.ID)
            {
                return;
            }

            doUpdateSilentMode(reader, item.Type, identifier);
        }

        public void UpdateResponseMode(ResponseUIType response, uint major, uint minor, string identifier)
        {
            // The latest mode reported for an identifier replaces the cached one. It is applied
            // to the reader when that reader is next stored (UpdateResponseMode(reader, identifier)).
            var item = ResponseModeCacheList.Where(x => x.Identifier.Equals(identifier)).FirstOrDefault();
            if (item == null)
            {
                item = new ResponseUI() { Identifier = identifier };
                ResponseModeCacheList.Add(item);
            }
            item.Type = response;
            item.Major = major;
            item.Minor = minor;
        }

        void doUpdateSilentMode(Reader reader, ResponseUIType response, string identifier)
        {
            // A report received through the helper address sets HelperResponseMode. Any other
            // report sets the main ResponseMode.
            if (string.Equals(reader.HelperIdentifier, identifier))
            {
                var mConfig = Configuration.Get();
                if (mConfig.ShowNotificationForHelper)
                {
                    // hardcoded to 'ResponseUIType.SEE_EVERY_BEEP_LIGHT'.
                    reader.HelperResponseMode = ResponseUIType.SEE_EVERY_BEEP_LIGHT;
                    logger.Debug(string.Format("hardcoded HelperResponseMode: {0}", reader.HelperResponseMode));
                }
                else if (Enum.IsDefined(typeof(ResponseUIType), response))
                {
                    reader.HelperResponseMode = response;
                    logger.Debug(string.Format("Update HelperResponseMode: {0}", reader.HelperResponseMode));
                }
                else
                {
                    logger.Debug(string.Format("Don't update HelperResponseMode because this value: {0} is not in ResponseUIType enum list", response));
                }
            }
            else
            {
                reader.ResponseMode = response;
                logger.Debug(string.Format("Update Main ResponseMode: {0}", response));
            }
        }

        /// <summary>
        /// Sets the reader's response mode for this open: an automatic open that the access allows
        /// (CanAccessWithType) keeps the reader's own mode; any other open is a request and asks
        /// for the gateway request response (RequestResponseGatewayNoRelayPulse), the mode AccessLf
        /// puts back after each non-primary open.
        /// </summary>
        private void applyAutoOrRequest(BuildingAccess ba, Reader reader, OpenDoorType openType)
        {
            // A null ba or a null Custom makes the open a request.
            var isAuto = openType == OpenDoorType.Auto && ba?.Custom != null && ba.CanAccessWithType(openType);
            if (!isAuto)
            {
                reader.ResponseMode = ResponseUIType.RequestResponseGatewayNoRelayPulse;
            }
        }

        private static IList<string> tagsForLogging = new List<string> { "presentSensorConfig","sensorInputConfig", "telnetServerConfig"};

        #region Access
        /// <summary>
        /// Guards only the iDisconnectExcuting check in DisconnectHf.
        /// </summary>
        private static readonly object LockerDisconnect = new object();

        public async Task<AuthenticationResult> AccessLf(BuildingAccess ba, Reader reader, OpenDoorType openType, LfRequestContext lfContext)
        {
            var address = lfContext.guidDevice.ToString();
            try
            {
                OnStartOpenDoor?.Invoke(reader, address, ba);
                // The false flag here matches the LF calls, while AccessHf passes true.
                var result = await AccessControl.access(lfContext.connectedDevice, () => AccessLfHelper(ba, reader, openType, lfContext), false);

                if (result.IsActive || result.IsLocked)
                {
                    Log.Debug(TAG, "Access is busy");
                    // IsOverDESFire is copied from the tracker's value even though the open is
                    // refused.
                    return new AuthenticationResult(new OpenDoorResult(OpenResult.Busy, string.Empty)
                    {
                        IsOverDESFire = result.Value.OpenDoorResult.IsOverDESFire
                    });
                }

                Log.Debug(TAG, "Access is not busy");
                OnStartVibrate?.Invoke(reader, address, ba);
                // Only a successful open through the main address updates the building access's
                // last use. Opens through the helper address do not.
                if (result.Value?.OpenDoorResult?.Result == OpenResult.Success && !reader.IsHelper(address))
                {
                    await ManagerRegistry.BuildingAccesses.UpdateLastUsed(ba, DateTime.UtcNow);
                }
                return result.Value;
            }
            finally
            {
                // This always runs, even after an exception or a busy result, so a non-primary
                // open leaves the reader in request mode for the next access.
                if (openType != OpenDoorType.PRIMARY)
                {
                    reader.ResponseMode = ResponseUIType.RequestResponseGatewayNoRelayPulse;
                }
                OnStopOpenDoor?.Invoke(reader, address, ba);
            }
        }

        public async Task<AuthenticationResult> AccessHf(
            BuildingAccess ba,
            Reader reader,
            LfRequestContext lfContext,
            Action<Reader, BuildingAccess> onConnected,
            Action<AccessReportInfo> onSendAccessReport,
            bool handleTapOutInCentralMode
        )
        {
            var result = await AccessControl.access(lfContext.connectedDevice, () =>
            AccessHfHelper(ba, reader, lfContext, onConnected, onSendAccessReport, handleTapOutInCentralMode), true);
            // A successful HF open stamps LastUsed in UTC and stores the whole building access.
            if (result?.Value?.Result == OpenResult.Success)
            {
                ba.LastUsed = DateTime.UtcNow;
                await ManagerRegistry.BuildingAccesses.Set(ba);
            }

            OpenDoorResult response = result?.Value;
            // A busy tracker replaces the result with Busy. A null tracker result gives a null
            // response.
            if (result != null && (result.IsActive || result.IsLocked))
            {
                response = new OpenDoorResult(OpenResult.Busy, string.Empty);
            }

            return new AuthenticationResult(response, reader)
            {
                BuildingAccess = ba
            };
        }
        #endregion Access

        #region HF Configs
        public async Task<bool> UpdateConfigToReaderHelper(Reader reader, LfRequestContext lfContext, bool throwTransportException)
        {
            var result = await AccessControl.access(lfContext.connectedDevice, async () =>
                {
                    // The caller's token is kept here so it can be put back in the finally.
                    var originToken = lfContext.cancellationToken;
                    // With timeouts > 0 a temporary token cancels after that many seconds, for
                    // example timeouts = 10 stops the read after 10 s. Otherwise the caller's
                    // token is used as is.
                    if (lfContext.timeouts > 0)
                    {
                        var cancellationTokenSource = new CancellationTokenSource();
                        cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(lfContext.timeouts));
                        lfContext.cancellationToken = cancellationTokenSource.Token;
                    }
                    try
                    {
                        return await ReaderManagerHelper.ReadPelririoInfoHelper(reader, lfContext, 0, throwTransportException, true);
                    }
                    finally
                    {
                        // The original token is put back so later users of lfContext are not cut
                        // off by this timeout.
                        lfContext.cancellationToken = originToken;
                    }
                }, false);
            // Succeeds only when the tracker was free and the read reported success.
            return !result.IsActive && !result.IsLocked && (result.Value?.isSuccess ?? false);
        }
        #endregion HF Configs

        /// <summary>
        /// These secure BLE parameters are shared static state. EnableDFU and
        /// PerformReadFromSensorV2 set PeripheralUUID to their reader before each session setup.
        /// </summary>
        private static readonly BLEParams BLESecureParams = new BLEParams(
            "FCCF1623-4E1C-11E6-BEB8-9E71128CAE77",
            "7a420001-3285-3812-84f2-4524897cdcba",
            "7a420003-3285-3812-84f2-4524897cdcba",
            "7a420002-3285-3812-84f2-4524897cdcba",
            "7a420004-3285-3812-84f2-4524897cdcba");

        #region V2

        private static readonly object Locker = new object();

        private class ReaderManagerV2 : RepositoryServiceBase<Reader, ReaderEntity>
        {
            public ReaderManagerV2(IEntityCache<Reader, ReaderEntity> repository) : base(repository)
            {
            }

            /// <summary>
            /// The children of a card system are the readers stored with that CardSystemId.
            /// </summary>
            public override IList<Reader> listByParent(long parentId) => repository.Select(entity => entity.CardSystemId == parentId, int.MaxValue, false).ToList();
        }

        #endregion V2

        public async Task<PelririoTransportContext<Nothing>> EnableDFU(Reader reader)
        {
            LogInfo("EnableDFU");
            var flag = true;
            // The shared params are pointed at this reader before Setup reads them.
            BLESecureParams.PeripheralUUID = reader.Identifier;
            try
            {
                var cardSystem = ManagerRegistry.CardSystems.Get(reader.CardSystemIdFromSerial);
                var key = "00000000000000000000000000000000";
                // The default key is replaced by one derived from the card system's AES key and
                // the serial, but only when the card system is found and the serial is not the
                // all-zero literal.
                if (cardSystem != null && !string.Equals(reader.Serial, "0000000000000000"))
                {
                    key = ReaderManagerHelper.getTransportKey(cardSystem.AesKey, reader.Serial);
                }

                // Forcing a cache refresh holds only for this call. The finally turns it off
                // again.
                PelririoDeviceCommProvider.Session.Connection.Adapter.IsForceRefreshCache = true;
                PelririoDeviceCommProvider.Session.Setup(BLESecureParams, Cyrodor.ZalleRix.CardSimLib.Card.CardType.Wiegand26, Cyrodor.ZalleRix.CardSimLib.Card.Technology.Hid, key);
                await PelririoDeviceCommProvider.Session.InitializeAsync(reader.IsUniversalSensor);
                // With a writable characteristic the exchange is read, write an empty secure
                // frame, read again, and each read is bounded by TIMEOUT_READ_COMMAND (3 s).
                if (PelririoDeviceCommProvider.Session.Connection.ActiveCharacteristic.CanWrite)
                {
                    await PelririoDeviceCommProvider.Session.ReadCommandApdu().TimeoutAfter(TIMEOUT_READ_COMMAND, true);
                    await PelririoDeviceCommProvider.Session.WriteSecureAsync(HexConverter.ToHex(""));
                    await PelririoDeviceCommProvider.Session.ReadCommandApdu().TimeoutAfter(TIMEOUT_READ_COMMAND, true);
                }
                else
                {
                    // An unwritable characteristic gives flag false and deinitializes without
                    // sending anything.
                    flag = false;
                    await PelririoDeviceCommProvider.Session.DeinitializeAsync();
                }
            }
            catch (Exception ex)
            {
                LogInfo("Enable DFU ex= "+ex);
                // Any failure, a timeout included, returns (false, false). The finally still
                // cleans up.
                return new PelririoTransportContext<Nothing>(false, false);
            }
            finally
            {
                try
                {
                    // CleanUp failures are only logged, so they never hide the result.
                    PelririoDeviceCommProvider.Session.CleanUp();
                }
                catch (Exception ex)
                {
                    LogInfo("ignore EnableDFU ex= " + ex);
                }
                PelririoDeviceCommProvider.Session.Connection.Adapter.IsForceRefreshCache = false;
            }
            return new PelririoTransportContext<Nothing>(flag, false);
        }

        public async Task<PelririoTransportContext<ConfigResult>> HandleReadFromSensorV2(Reader reader, SensorConfiguration.ReaderConfigType type, CancellationToken cancellationToken, Action<PelririoConfigContext> handleState)
        {
            var result = new ConfigResult();
            try
            {
                // Key choice matches EnableDFU.
                var key = string.Empty;
                try
                {
                    var cardSystem = ManagerRegistry.CardSystems.Get(reader.CardSystemIdFromSerial);
                    key = "00000000000000000000000000000000";
                    if (cardSystem != null && !string.Equals(reader.Serial, "0000000000000000"))
                    {
                        key = ReaderManagerHelper.getTransportKey(cardSystem.AesKey, reader.Serial);
                    }
                    return await PerformReadFromSensorV2(reader, type, cancellationToken, key, handleState);
                }
                finally
                {
                    // The session is cleaned up whether the read succeeds, fails or is cancelled.
                    PelririoDeviceCommProvider.Session.CleanUp();
                }
            }
            finally
            {
                LogInfo("Config result " + result.ToString());
            }
        }

        public async Task<PelririoTransportContext<byte[]>> ReadApduCommandV2(LfRequestContext lfContext, int failedAttempts)
        {
            // A GET_SET_CMD with no data that waits for the reader's answer.
            return await HandleApduCommandV2(ApduCmd.GET_SET_CMD, lfContext, null, Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE.GetCommand, true, failedAttempts);
        }

        public async Task<PelririoTransportContext<byte[]>> WriteSecureV2(LfRequestContext lfContext, int failedAttempts)
        {
            // A SET_CMD with empty data. The reader is not expected to answer.
            return await HandleApduCommandV2(ApduCmd.SET_CMD, lfContext, Array.Empty<byte>(), Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE.WriteSecure, false, failedAttempts);
        }

        public async Task<SerialParser> InitializeOfflinePelririoExecution(string command, long cardSystemID, int txPower = -1, string doorName = "-1",
            string serialHex = "-1", string pelririoKey = "-1", bool isRead = true, string encryptData = "-1")
        {
            // A command of "-1" sends "-1" for every field and ignores the other arguments.
            return string.Equals(command, "-1")
                ? await ManagerRegistry.CardSystems.GenerateManufacture(cardSystemID, "-1", "-1", "-1", "-1", "-1", false, "-1")
                : await ManagerRegistry.CardSystems.GenerateManufacture(cardSystemID, command, txPower == -1 ? "-1" : HexConverter.ToHex(ReaderManager.getRssi(txPower)), string.Equals(doorName, "-1") ? "-1" : HexConverter.TextToHex(doorName),
                    serialHex, string.Equals(pelririoKey, "-1") ? "-1" : pelririoKey,
                    isRead, encryptData);
        }

        public async Task<ConfigSupportTags> GetWifiConfigSupportTags(LfRequestContext lfContext, Reader reader)
        {
            try
            {
                // The tags are stored on the reader before being returned. An error is logged and
                // rethrown, and the reader keeps its previous tags.
                var result = await doGetInfo<ConfigSupportTags>(lfContext, ApduCmd.GET_SUPPORT_TAGS, null, APDU_CMD_TYPE.APDU_GET_SUPPORT_TAGS);
                Log.Debug(TAG, $"GetWifiConfigSupportTags() tags count: {result?.Tags?.Count()}");
                reader.WifiConfigSupportTag = result;
                return result;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "GetWifiConfigSupportTags", e);
                throw e;
            }
        }

        #region Other methods

        public async Task UpdateConfigurationTime(long time, uint major, uint minor, string identifier)
        {
            logger.Debug($"UpdateConfigurationTime: time: {time} - major: {major} - identifier: {identifier}");
            // -1 for time, or a zero major or minor, means nothing to update.
            if (time != -1 && major != 0 && minor != 0)
            {
                var readerKey = Reader.generateReaderID(Convert.ToInt32(major), Convert.ToInt32(minor));
                var reader = ManagerRegistry.Readers.Get(readerKey);
                // Only a newer time is applied, and only to the reader with that identifier when
                // one is given.
                if (reader != null && reader.LastConfigTime < time &&
                    (string.IsNullOrEmpty(identifier) || string.Equals(reader.Identifier, identifier)))
                {
                    reader.LastConfigTime = time;
                    // Resetting ReadNameTime to MinValue makes the hardware info due for reading
                    // again.
                    reader.ReadNameTime = DateTime.MinValue;
                    logger.Debug("UpdateConfigurationTime: configuration changed. Force to update hardware info");
                    await ManagerRegistry.Readers.Set(reader);
                    return;
                }
                Log.Debug(TAG, $"UpdateSupportUniversal: cannot find reader with key: {readerKey}");
            }
        }

        public async Task UpdateSupportUniversal(bool enableUniversal, uint major, uint minor, string identifier,
                                                 Action<bool> onUpdateSupportUniversal)
        {
            logger.Debug($"UpdateSupportUniversal: enableUniversal: {enableUniversal} - major: {major} - minor: {minor} - identifier: {identifier}");
            if (major != 0 && minor != 0)
            {
                var readerKey = Reader.generateReaderID(Convert.ToInt32(major), Convert.ToInt32(minor));
                // The callback runs before the lookup, so it fires even when no stored reader
                // matches.
                onUpdateSupportUniversal?.Invoke(enableUniversal);
                var reader = ManagerRegistry.Readers.Get(readerKey);
                if (reader != null)
                {
                    reader.EnableAuthenWithUniversal = enableUniversal;
                    await ManagerRegistry.Readers.Set(reader);
                    return;
                }
                Log.Debug(TAG, $"UpdateSupportUniversal: cannot find reader with key: {readerKey}");
            }
        }

        #endregion

        #region CrossRounding
        public async Task<byte[]> CreateDEK(byte[] readCommand, byte[] encrypt)
        {
            // The command and encrypted data go in as hex with the read flag set. The reader's hex
            // ReadData comes back as bytes.
            SerialParser responseData = await generateManufacture(-1, HexConverter.ToHex(readCommand), -1,
                "-1", "-1", "-1", true, HexConverter.ToHex(encrypt));
            return HexConverter.HexToByteArray(responseData.ReadData);
        }
        #endregion

        /// <summary>
        /// The two forms of a card replay (GetWiegand): as the reader gave it (hex), and as the
        /// command that posts it back to the reader to be decoded (a SET_CMD APDU carrying the
        /// replay, hex). The serial names the reader it came from, for the log.
        /// </summary>
        static (string inExchangerFormat, string outExchangerFormat) Converter(string serial, byte[] replay)
        {
            Log.Debug(TAG, $"Converter: replay of {replay?.Length ?? 0} bytes from {serial}");
            // A null replay is logged as 0 bytes.
            var inExchangerFormat = HexConverter.ToHex(replay);
            var outExchangerFormat = HexConverter.ToHex(global::Firmware.ApduHelper.makeBleApduCommand(
                Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.SET_CMD, replay, Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE.WriteSecure));
            return (inExchangerFormat, outExchangerFormat);
        }

        /// <summary>
        /// Posts a card replay back to the reader in an LF session of its own and returns what the
        /// reader decodes it to. The session always ends; when it cannot begin, or the reader refuses
        /// the command, this throws, so GetWiegand counts the attempt as failed. reader, when given,
        /// takes the universal support the session reports (as in BeginLF).
        /// </summary>
        async Task<ReplayResult> doPostReplay(LfRequestContext lfContext, string replayCommand, Reader reader)
        {
            try
            {
                // reader may be null. BeginLF receives it as given.
                if (!await Helper.ReaderSessionHelper.BeginLF(lfContext, reader))
                {
                    throw new Exception("doPostReplay: the LF session did not begin");
                }

                // DEFAULT_RETRY (4) attempts, with the reader expected to answer.
                var answer = await Helper.ReaderSessionHelper.SendLFCommand(lfContext, replayCommand, DEFAULT_RETRY, true);
                var data = answer?.data;
                // The answer ends with its 2-byte status word, which SendLFCommand has checked.
                if (data == null || data.Length < 2)
                {
                    // A missing answer, or one holding only part of a status word, decodes to
                    // nothing.
                    return new ReplayResult(null);
                }
                // Example: a 6-byte answer yields the first 4 bytes as the decoded value.
                var decoded = new byte[data.Length - 2];
                Array.Copy(data, decoded, decoded.Length);
                return new ReplayResult(decoded);
            }
            finally
            {
                // Ends the LF session even when BeginLF failed or the send threw.
                await Helper.ReaderSessionHelper.EndLF(lfContext);
            }
        }

        /// <summary>
        /// Sends one APDU command in the open LF session of lfContext and returns the reader's
        /// answer (with its status word). waitForResponse tells the session whether the reader
        /// answers; a transport error is retried up to failedAttempts attempts in all.
        /// </summary>
        private async Task<PelririoTransportContext<byte[]>> HandleApduCommandV2(Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd cmd, LfRequestContext lfContext,
            byte[] cmdData, Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE cmdType, bool waitForResponse, int failedAttempts)
        {
            // The flag stays set on lfContext after this call, so the next command sent with the
            // same context sees it unless the flag is set again.
            lfContext.waitForResponse = waitForResponse;
            var command = HexConverter.ToHex(global::Firmware.ApduHelper.makeBleApduCommand(cmd, cmdData, cmdType));
            return await Helper.ReaderSessionHelper.SendLFCommand(lfContext, command, failedAttempts);
        }

        /// <summary>
        /// Reads from the reader by running the configuration script of type over the reader
        /// session set up with the reader's transport key, as EnableDFU sets it up. The caller
        /// (HandleReadFromSensorV2) cleans the session up.
        /// </summary>
        private async Task<PelririoTransportContext<ConfigResult>> PerformReadFromSensorV2(Reader reader, SensorConfiguration.ReaderConfigType type,
            CancellationToken cancellationToken, string key, Action<PelririoConfigContext> handleState)
        {
            BLESecureParams.PeripheralUUID = reader.Identifier;
            PelririoDeviceCommProvider.Session.Setup(BLESecureParams, Cyrodor.ZalleRix.CardSimLib.Card.CardType.Wiegand26, Cyrodor.ZalleRix.CardSimLib.Card.Technology.Hid, key);
            await PelririoDeviceCommProvider.Session.InitializeAsync(reader.IsUniversalSensor);
            // A cancellation is checked once the session is up and before any script runs.
            cancellationToken.ThrowIfCancellationRequested();

            // The script is initialised for this reader and type before the Sending state is
            // reported and the script run.
            ReaderConfigScript.Init(reader, type);
            onHandleState(handleState, ConfigState.Sending, type);
            return await ReaderConfigScript.Run(type, handleState, cancellationToken: cancellationToken, sensor: reader);
        }

        /// <summary>
        /// Logs a step of a reader configuration run (start, end, cancel).
        /// </summary>
        public void TriggeredLog(string message)
        {
            LogInfo("Triggered: " + message);
        }

        /// <summary>
        /// Logs what goes over the BLE link.
        /// </summary>
        public void BleLog(string message)
        {
            Cyteno.Core.Services.Log.Debug("BLE", message);
        }

        /// <summary>
        /// The UUID to write (BLE_WRITE_UUID): its 16 bytes, then the ASCII of the advertisement
        /// name for iOS detection.
        /// </summary>
        public string GetHexUuid(string uuid)
        {
            // A null uuid is treated as empty. Example: "ab-cd" becomes "ABCD" followed by the
            // name's bytes in hex.
            return (uuid ?? string.Empty).Replace("-", string.Empty).ToUpperInvariant() + HexConverter.BytesAsHEX(STICKER.BLE_ADVERTISEMENT_NAME);
        }

        /// <summary>
        /// The leashing UUIDs to write (BLE_WRITE_LEASHING_UUID): each is "LB" in ASCII and its 16
        /// bytes, all after their byte count.
        /// </summary>
        public string GetHexLeashingUUID(IList<string> uuids)
        {
            // A null list gives an empty payload, which is written as the prefix "00".
            var payload = string.Concat((uuids ?? new List<string>()).Select(u => HexConverter.BytesAsHEX("LB") + u.Replace("-", string.Empty).ToUpperInvariant()));
            // Each UUID adds 2 + 16 = 18 bytes, so two UUIDs give 36 bytes and the prefix "24".
            // The prefix is a single byte, so the count is taken modulo 256.
            return ((byte)(payload.Length / 2)).ToString("X2") + payload;
        }

        /// <summary>
        /// The keypad configuration to write (BLE_WRITE_KEYPAD_CONFIG): its protobuf form after its
        /// byte count.
        /// </summary>
        public string GetHexKeypadConfig(KeypadConfig keypadConfig)
        {
            // A null config gives an empty string rather than a count byte.
            if (keypadConfig == null)
            {
                return string.Empty;
            }
            using (var stream = new System.IO.MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, keypadConfig);
                var bytes = stream.ToArray();
                // The count is one byte taken modulo 256, followed by the serialized bytes in hex.
                return ((byte)bytes.Length).ToString("X2") + HexConverter.ToHex(bytes);
            }
        }
    }
}
