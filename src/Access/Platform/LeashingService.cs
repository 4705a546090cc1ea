/*
 * Runs BLE leashing: it advertises through the registered auth exchanger and, for each reader
 * connection event, resolves a credential (normal, then universal), checks the caller's access
 * rules, and then presents the card, opens the door by hand, or disconnects. StartLeashing
 * registers the connection-state callback and then starts advertising. StopLeashing clears that
 * callback and stops, and the two share a one-slot semaphore. Events for one reader are serialized
 * through leashingConnectionTasks, whose entries also answer IsInConnection. One pending
 * rule-check task and its cancel source are shared across all readers. Outcomes reach subscribers
 * through AuthenticationCompleted, which is raised with a null sender and null args on disconnect.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Exceptions;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using com.cyrodor.wallet.authV2.Services.Contracts;
using AccessControl;
using AccessUtilities;
using Messages;

namespace Platform
{
    public partial class LeashingService
    {
        const string SERVICE_NAME = "LeashingV2Service";

        /// <summary>
        /// Both exchanger properties resolve from the registry on every access rather than caching
        /// an instance.
        /// </summary>
        private IAuthV2Leashing authV2Exchanger => AuthEngineRegistry.get<IAuthV2Leashing>();
        private IAuthV2Util authV2Util => AuthEngineRegistry.get<IAuthV2Util>();

        /// <summary>
        /// Chosen once per instance: the iOS name only on iOS, and the Android name on every other
        /// runtime platform.
        /// </summary>
        string bleServiceName = Xamarin.Forms.Device.RuntimePlatform == LogMessages.IOS_PLATFORM_NAME ? LogMessages.IOS_BLE_SERVICE_NAME : LogMessages.ANDROID_BLE_SERVICE_NAME;

        public event EventHandler<AuthenticationEventArgs> AuthenticationCompleted;
        /// <summary>
        /// The rule check currently in flight. It is set when a check starts and cleared once its
        /// outcome is handled; autoOpenDoor reads null after its delay as "already handled" and
        /// returns.
        /// </summary>
        Task<AuthenticationResult> accessRuleChecker;
        /// <summary>
        /// A single field for all readers, so a new connection replaces the source of an earlier
        /// one, and any disconnect event cancels whichever is current.
        /// </summary>
        CancellationTokenSource accessRuleCheckerCancelToken;

        private Configuration config => Configuration.Get();
        /// <summary>
        /// Initial count 1, so StartLeashing and StopLeashing never run their register-and-start or
        /// clear-and-stop steps at the same time.
        /// </summary>
        SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Keyed by the string from getUuid. The value completes when the latest handler for that
        /// reader finishes. An entry stays until a disconnect event removes it.
        /// </summary>
        ConcurrentDictionary<string, Task> leashingConnectionTasks = new ConcurrentDictionary<string, Task>();

        public async Task StartLeashing(
            Func<BuildingAccess, Reader, OpenDoorType,
            Func<Task>, Task<AuthenticationResult>> accessRuleChecker,
            Action<Reader, BuildingAccess> onConnected
        )
        {
            // check not connected to pki
            checkPkiConnnected();

            // Drops any check and cancel source left from an earlier session before new
            // connections can arrive.
            this.accessRuleChecker = null;
            this.accessRuleCheckerCancelToken = null;

            // semaphore for connection
            await _semaphoreSlim.WaitAsync();

            try
            {
                Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_STARTED);

                // The callback is registered before advertising starts, so a connection that comes
                // in right away already finds the handler.
                authV2Exchanger.onConnectionStateChanged(async (errorConnectedDevice, disconnect, errorDetail) =>
                {
                    await OnLeashingConnectionStateChanged(errorConnectedDevice, disconnect, errorDetail, accessRuleChecker, onConnected);
                });

                // Every setting is read from the current Configuration on each start.
                await authV2Exchanger.startLeashing(new BleConfigV2
                {
                    advertisingUUID = config.LeashingUUID,
                    advertisingInterval = config.LeashingV3Interval,
                    power = (int)config.LeashingModePower,
                    maxConnection = config.BleLeashingMaxConnections,
                    advertiseSapLocalName = bleServiceName
                });
            }
            finally
            {
                // Released in finally, so a failing start does not block later StartLeashing or
                // StopLeashing calls.
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// With no building access, the check passes only when no sync-all task exists or it has
        /// completed. With a building access, it passes when ValidDate for that user returns
        /// non-null. ConnectReader always passes a non-null ba, so only the second path applies
        /// there.
        /// </summary>
        async Task<bool> syncTime(BuildingAccess ba)
        {
            bool isSynced = ba == null && (ManagerRegistry.Users.SyncAllCompletionTask == null || ManagerRegistry.Users.SyncAllCompletionTask.Task.IsCompleted);

            if (isSynced)
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_SYNCED);

            if (!isSynced && ba != null && await ManagerRegistry.Users.ValidDate(ba.UserID) != null)
                isSynced = true;

            return isSynced;
        }

        async Task OnLeashingConnectionStateChanged(
            string connectedDevice,
            bool disconnect,
            ErrorDetailV2 errorDetail,
            Func<BuildingAccess, Reader, OpenDoorType, Func<Task>, Task<AuthenticationResult>> accessRuleChecker,
            Action<Reader, BuildingAccess> onConnected
        )
        {
            // Completed in finally, so even a failing handler releases the next event waiting on
            // this reader.
            var done = new TaskCompletionSource<bool>();
            try
            {
                var guid = authV2Util.getUuid(connectedDevice);
                Task t = null;

                // Connection events for the same reader are serialized: a handler stores its own
                // task under this reader's id and first awaits the task stored there before it.
                leashingConnectionTasks.AddOrUpdate(guid, done.Task, (key, previous) => { t = previous; return done.Task; });
                // The first event for a reader finds no entry, so t stays null and the handler
                // proceeds at once.
                if (t != null)
                {
                    // Stored tasks are only ever completed with a result, so an earlier handler's
                    // failure does not surface here.
                    await t;
                }
                // The stored task completes when this handler finishes, so the next event for this
                // id waits on this one.

                if (disconnect)
                {
                    Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_CONNECTED_DISCONNECTED + connectedDevice);

                    // The token is the shared one, so a disconnect from any reader cancels the
                    // pending autoOpenDoor delay.
                    if (this.accessRuleCheckerCancelToken != null)
                    {
                        accessRuleCheckerCancelToken.Cancel();
                        accessRuleCheckerCancelToken = null;
                    }

                    // Removing the entry makes IsInConnection false for this reader and makes
                    // ReleaseOnError only log, not stop the service.
                    leashingConnectionTasks.TryRemove(guid, out _);

                    // Null sender and args tell subscribers that a reader went away rather than
                    // that a result arrived.
                    AuthenticationCompleted?.Invoke(null, null);

                    return;
                }

                Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_CONNECTED_HELPER + connectedDevice);

                // Any exception from resolving the credential, checking rules, or opening ends in
                // the catch below.
                await ConnectReader(accessRuleChecker, onConnected, connectedDevice);
            }
            catch (Exception exception)
            {
                await ReleaseOnError(connectedDevice, exception);
            }
            finally
            {
                done.TrySetResult(true);
            }
        }

        /// <summary>
        /// A reader connected to the leashing service: its credential is looked up, the access rules
        /// are checked, and the card is presented when no rule applies or the check is granted.
        /// When the rules had the user act first (the connection was stopped for it), a granted
        /// check opens the door by hand instead. With no credential, or a refused check, the reader
        /// is disconnected.
        /// </summary>
        async Task ConnectReader(
            Func<BuildingAccess, Reader, OpenDoorType, Func<Task>, Task<AuthenticationResult>> accessRuleChecker,
            Action<Reader, BuildingAccess> onConnected,
            string connectedDevice)
        {
            var uuid = authV2Util.getUuid(connectedDevice);
            // Passing true asks the normal attempt to try DESFire first, with a non-DESFire retry
            // if init fails.
            var target = await detectCard(authV2Util.parseUuid(uuid), connectedDevice, true);
            var ba = target.GetBuildingAccess();
            var reader = target.GetReader();
            var isUniversal = target.GetKeyCreator()?.isRunningUniversalMode ?? false;

            // No building access or reader means no usable credential, so the no-credential
            // disconnect is used.
            if (ba == null || reader == null)
            {
                await authV2Exchanger.disconnectNoCred(uuid);
                return;
            }

            // A user whose valid date is not available is disconnected without running any rule
            // check.
            if (!await syncTime(ba))
            {
                await authV2Exchanger.disconnect(uuid);
                return;
            }

            // Set by the stop callback handed to the checker, so later branches know whether the
            // reader was already disconnected.
            var stopped = false;
            accessRuleCheckerCancelToken = new CancellationTokenSource();
            var token = accessRuleCheckerCancelToken.Token;
            // The checker gets the stop callback; calling it disconnects the reader and marks the
            // connection as stopped.
            this.accessRuleChecker = accessRuleChecker(ba, reader, OpenDoorType.Auto, async () =>
            {
                stopped = true;
                await authV2Exchanger.disconnect(uuid);
            });
            var authenticationResult = await this.accessRuleChecker;
            var accessRuleResult = authenticationResult?.AccessRuleResult;

            // The checker already opened the door. The reader is disconnected unless the stop
            // callback did so, and the result is filled in and reported.
            if (authenticationResult?.OpenDoorResult != null)
            {
                this.accessRuleChecker = null;
                if (!stopped)
                    await authV2Exchanger.disconnect(uuid);
                authenticationResult.Reader = reader;
                authenticationResult.BuildingAccess = ba;
                authenticationResult.BleGuid = authV2Util.parseUuid(uuid).ToString();
                OnAuthenticationCompleted(authenticationResult);
            }
            else if (accessRuleResult?.Granted == true && stopped)
            {
                await autoOpenDoor(ba, reader, onConnected, token, accessRuleResult.NeedSetupPasscode, isUniversal);
            }
            else if (!stopped && (accessRuleResult == null || accessRuleResult.Granted || accessRuleResult.AccessRuleType == LedState.Standard))
            {
                this.accessRuleChecker = null;
                await OnAccessCard(connectedDevice, ba, reader, onConnected, isUniversal);
            }
            else
            {
                this.accessRuleChecker = null;
                if (!stopped)
                    await authV2Exchanger.disconnect(uuid);
            }
        }

        /// <summary>
        /// The reader's answer to the exchange is kept on the reader, where the anti-passback rule
        /// looks for it; an error leaves no answer.
        /// </summary>
        void OnExchangeResult(Reader reader, byte[] data, ErrorDetailV2 errorDetail)
        {
            if (errorDetail != null)
                Log.Debug(LogMessages.TAG, LogMessages.LEASHING_CONNECTION_ERROR + reader.Name + " " + errorDetail.Message);
            reader.AuthenticationResponse = errorDetail == null ? data : null;
        }

        /// <summary>
        /// stopService is called only while the reader's entry still exists. If a disconnect event
        /// already removed it, the error is just logged.
        /// </summary>
        async Task ReleaseOnError(string connectedDevice, Exception exception)
        {
            Log.Debug(LogMessages.TAG, LogMessages.LEASHING_CONNECTION_ERROR + connectedDevice + LogMessages.LEASHING_CONNECTION_ERROR_STACK + exception.StackTrace);

            if (leashingConnectionTasks.ContainsKey(authV2Util.getUuid(connectedDevice)))
                await authV2Exchanger.stopService(connectedDevice);
            else
                Log.Debug(LogMessages.TAG, LogMessages.LEASHING_DEVICE_REMOVED + connectedDevice + LogMessages.LEASHING_DEVICE_REMOVED_SUFFIX);
        }

        /// <summary>
        /// True while a leashing connection is open: to the given reader, or to any reader when
        /// none is given.
        /// </summary>
        public bool IsInConnection(Reader reader = null)
        {
            if (reader == null)
                return !leashingConnectionTasks.IsEmpty;
            // A reader whose uuid is null always counts as not connected.
            return reader.uuid != null && leashingConnectionTasks.ContainsKey(reader.uuid);
        }

        public bool canConfigTxPower()
        {
            return authV2Util.canConfigTxPower();
        }

        /// <summary>
        /// The probe result is cached in configuration only while the app is active. From the
        /// background it is returned but not stored, so the next call probes again.
        /// </summary>
        public bool IsSupportLeashing()
        {
            if (config.LeashingStatus == LeashingState.Unknow)
            {
                var result = authV2Exchanger.isSupportLeashing();
                if (AppManager.GetInstance().IsAppActive)
                {
                    Log.Debug(LogMessages.TAG, string.Format(LogMessages.IS_SUPPORT_LEASHING_ROOTED, result));
                    config.LeashingStatus = result ? LeashingState.Support : LeashingState.NotSupport;
                }
                else
                {
                    Log.Debug(LogMessages.TAG, string.Format(LogMessages.IS_SUPPORT_LEASHING_NOT_ROOTED, result));
                }

                return result;
            }
            else
            {
                return config.LeashingStatus == LeashingState.Support;
            }
        }

        public void checkPkiConnnected()
        {
            // Leashing cannot start or stop while a PKI reader is connected. The error carries
            // code -1 and a translated message.
            if (ManagerRegistry.Readers.PKIReaderConnected != null)
                throw new UIException(-1, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_LEASHING_ERROR_ONPKICONNECTION));
        }

        public async Task<bool> isAdvertising()
        {
            return await authV2Exchanger.getStatus();
        }

        public async Task StopLeashing()
        {
            checkPkiConnnected();

            await _semaphoreSlim.WaitAsync();

            try
            {
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_STOP);
                // The connection callback is cleared before advertising stops.
                authV2Exchanger.onConnectionStateChanged(null);
                await authV2Exchanger.stopLeashing();
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Builds the reader from the key creator's beacon major and minor, then looks up the
        /// building access for automatic opening. That access may be null, which sends detectCard
        /// to the universal attempt or ConnectReader to the no-credential disconnect.
        /// </summary>
        async Task<LeashingTarget> processKeyCreator(KeyCreatorV2 keyCreator, Guid uuid)
        {
            var reader = await ManagerRegistry.Readers.Generate(Convert.ToInt32(keyCreator.beaconMajor), Convert.ToInt32(keyCreator.beaconMinor), uuid);
            BuildingAccess ba = await ManagerRegistry.BuildingAccesses.GetBAToOpenDoor(reader, OpenDoorType.Auto, true, false);

            return new LeashingTarget(ba, reader, keyCreator);
        }

        /// <summary>
        /// Holds what detectCard resolved. Only the key creator setter is public, so the access and
        /// reader are fixed once constructed.
        /// </summary>
        public class LeashingTarget
        {
            BuildingAccess _ba;
            Reader _reader;
            KeyCreatorV2 _keyCreator;

            public BuildingAccess GetBuildingAccess() => _ba;
            void SetBuildingAccess(BuildingAccess value) => _ba = value;
            public Reader GetReader() => _reader;
            void SetReader(Reader value) => _reader = value;
            public KeyCreatorV2 GetKeyCreator() => _keyCreator;
            public void SetKeyCreator(KeyCreatorV2 value) => _keyCreator = value;

            public LeashingTarget(BuildingAccess buildingAccess, Reader reader, KeyCreatorV2 keyCreator)
            {
                SetBuildingAccess(buildingAccess);
                SetReader(reader);
                SetKeyCreator(keyCreator);
            }
        }

        private void OnAuthenticationCompleted(AuthenticationResult authenticationResult)
        {
            // The start time stored for this BLE guid is recorded as an auth time and copied onto
            // the result as authTime.
            var start = SessionState.GetLeashingAuthStartTime(authenticationResult.BleGuid);
            SessionState.AddLeashingAuthTime(authenticationResult.BleGuid, start);
            authenticationResult.OpenDoorResult.authTime = start;

            var openDoorResult = authenticationResult.OpenDoorResult;

            var reader = authenticationResult.Reader;
            var buildingAccess = authenticationResult.BuildingAccess;

            openDoorResult.BleGuid = authenticationResult.BleGuid;

            // The statistics log is started without being awaited, so reporting continues at once.
            processLog(openDoorResult, reader, buildingAccess);

            // Anti-passback time is stamped only when the rules apply to this result and the guid
            // is not one of the reader's helpers.
            if (AntiPassbackRules.NeedApplyAntiPassback(authenticationResult) && !reader.IsHelper(authenticationResult.BleGuid))
            {
                reader.LastAntipassbackTime = DateTime.UtcNow;
            }

            // trigger event handle completion
            var e = new AuthenticationEventArgs(authenticationResult);
            AuthenticationCompleted?.Invoke(reader, e);

            Log.Debug(LogMessages.TAG, string.Format(LogMessages.SETTING_LEASHING_OPEN_DOOR_RESULT, e.Result.OpenDoorResult.Result));
        }

        async Task OnAccessCard(string connectedDevice, BuildingAccess ba, Reader reader, Action<Reader, BuildingAccess> onConnected, bool isUniversal = false)
        {
            // Without a mapped card format type, nothing is presented: no event is raised and the
            // reader is not disconnected here.
            var cardType = ba.CardSystem.CardFormat?.TypeMapped;

            if (cardType == null)
            {
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_PROCESS_DATA_FAILED);
                return;
            }

            String uuid = authV2Util.getUuid(connectedDevice);

            LfRequestContext requestContext = new LfRequestContext(reader)
            {
                sendInitPackage = false,
                sendDisconnect = false,
                connectedDevice = connectedDevice,
                guidDevice = authV2Util.parseUuid(uuid),
                isLeashingService = true,
                cardType = cardType.Type.map(),
                technology = cardType.Tech.map(),
                isUniversal = isUniversal,
                enableDESFire = config.EnableAuthV2
            };

            Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_HELPER_START_PROCESS_CARD + cardType.Type.ToString());

            // Unknown type or a UID-only card system goes straight to Access without
            // reinitialising the exchanger.
            if (cardType.Type == Cyrodor.ZalleRix.CardSimLib.Card.CardType.Unknown || ba.CardSystem.IsMifareUidOnly())
            {
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_OPEN_DOOR + connectedDevice + LogMessages.SETTING_LEASHING_OPEN_DOOR_UID);

                var authenticationResult = await ManagerRegistry.Readers.Access(ba, reader, OpenDoorType.Auto, requestContext);

                authenticationResult.Reader = reader;
                authenticationResult.BleGuid = authV2Util.parseUuid(uuid).ToString();
                authenticationResult.BuildingAccess = ba;
                OnAuthenticationCompleted(authenticationResult);
            }
            else if (cardType.Type == Cyrodor.ZalleRix.CardSimLib.Card.CardType.MifareID && !ba.CardSystem.IsMifareUidOnly())
            {
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_OPEN_DOOR + connectedDevice);

                requestContext.cardDataType = CardDataType.MifareData;
                requestContext.cardDataValue = ba.UidHex;

                reInitExchanger(requestContext, ba.Custom.AutoStatus == AutoAuthenticateStatus.On, reader, true);

                var authenticationResult = await ManagerRegistry.Readers.Access(ba, reader, OpenDoorType.Auto, requestContext);

                authenticationResult.Reader = reader;
                authenticationResult.BuildingAccess = ba;
                authenticationResult.BleGuid = requestContext.guidDevice.ToString();

                OnAuthenticationCompleted(authenticationResult);
            }
            else if (ReaderManagerHelper.isSupportPki(cardType, reader))
            {
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_OPEN_DOOR + connectedDevice + LogMessages.SETTING_LEASHING_OPEN_DOOR_PKI);

                reader.LastAntipassbackTime = DateTime.UtcNow;

                await accessHf(requestContext, ba, reader, onConnected, reportInfo =>
                {
                    var result = new AuthenticationResult(reader)
                    {
                        ReportInfo = reportInfo,
                        BuildingAccess = ba,
                        BleGuid = requestContext.guidDevice.ToString()
                    };
                    AuthenticationCompleted?.Invoke(reader, new AuthenticationEventArgs(result));
                });
            }
        }

        async Task accessHf(LfRequestContext requestContext, BuildingAccess ba, Reader reader, Action<Reader, BuildingAccess> onConnected, Action<AccessReportInfo> onReport = null)
        {
            Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_ACCESS_HF_START);

            // Auto mode follows the building access's custom auto status. Reinit is not forced on
            // this path.
            var isAuto = ba.Custom.AutoStatus == AutoAuthenticateStatus.On;
            reInitExchanger(requestContext, isAuto, reader, false);

            Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_ACCESS_HF_REINIT_DONE);

            await ManagerRegistry.Readers.AccessHf(ba, reader, requestContext, onConnected, onReport, false);
        }

        void reInitExchanger(LfRequestContext requestContext, bool isAuto, Reader reader, bool forceReinit = false)
        {
            Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_REINIT_EXCHANGER + reader.Name);

            // Every exchange answer is routed to OnExchangeResult, bound to this reader.
            authV2Exchanger.reInitExchanger(reader.Name, requestContext, isAuto, forceReinit, (data, errorDetail) => OnExchangeResult(reader, data, errorDetail));

            Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_REINIT_EXCHANGER_DONE);
        }

        private async Task autoOpenDoor(BuildingAccess ba, Reader reader, Action<Reader, BuildingAccess> onConnected, CancellationToken token, bool needSetupPasscode = false, bool isManual = false)
        {
            // Waits 2000 ms. If the shared token is cancelled during that time, the delay throws
            // and the door is not opened.
            await Task.Delay(2000, token);

            // A null check means the outcome was already handled, so the manual open is skipped.
            // Otherwise the check is cleared first so it cannot be handled twice.
            if (accessRuleChecker != null)
                this.accessRuleChecker = null;
            else
                return;

            var openDoorResult = await ManagerRegistry.BuildingAccesses.OpenDoorManuallyForLeashing(ba, reader, onConnected, true, isManual);
            // The rule result is replaced with one carrying only the passcode flag before the
            // result is shown.
            openDoorResult.AccessRuleResult = new AccessRuleResult() { NeedSetupPasscode = needSetupPasscode };
            await SessionState.GetInstance().GetSecondaryCredentials().ShowOpenDoorResult(openDoorResult, true);
        }

        static async Task processLog(OpenDoorResult result, Reader reader, BuildingAccess ba)
        {
            await SessionState.GetInstance().GetPrimaryCredentials().WriteStatisticLog(result, reader, ba);
        }

        async Task<LeashingTarget> detectCard(Guid gUuid, string address, bool connect)
        {
            // The reader is looked up by the guid string as its MAC address and may be null; that
            // null is passed on to the request context.
            var reader = ManagerRegistry.Readers.GetMainReaderByMacAddess(gUuid.ToString());

            var isAntipassbackDesfireOpendoorMode = false;
            byte timeoutOpendoorMode = 0;

            // check antipassback mode request opendoor desfire
            if (reader != null && reader.AntiPassBack == 65280)
            {
                isAntipassbackDesfireOpendoorMode = true;
                // The timeout is ReopenDoor divided by 0.5. For example, ReopenDoor 2.5 gives 5.
                timeoutOpendoorMode = (byte)(Configuration.Get().ReopenDoor / 0.5);
                Log.Debug(LogMessages.TAG, string.Format(LogMessages.LEASHING_ANTIPASSBACK_DESFIRE_OPENDOOR_MODE, gUuid));
            }
            // The normal attempt always runs first. The universal attempt runs only if it found no
            // building access, universal credentials are enabled in config and by the key creator,
            // and no sync is pending.
            var ci = await processKeyCreator(reader, gUuid, address, connect);

            // check universal card
            if (ci.GetBuildingAccess() == null && Configuration.Get().EnableUniversalCredential
                && ci.GetKeyCreator().enableUniversal && !SessionState.GetIsSyncPending())
            {
                Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_UNIVERSAL_CARD);

                ci = await processKeyCreator(reader, gUuid, address, isAntipassbackDesfireOpendoorMode, timeoutOpendoorMode, connect);
            }

            return ci;
        }

        async Task<LeashingTarget> processKeyCreator(Reader mReader, Guid gUuid, string address, bool gInit)
        {
            Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_PROCESS_CARD_NORMAL);
            // The normal attempt sends DESFire only when gInit is true and is never marked
            // universal.
            var requestContext = getRequestContext(mReader, address, gUuid, gInit, false);
            var creatorSensorGetter = ManagerRegistry.Readers.getDefaultCreatorSensorGetter(null, LogMessages.CREATOR_SENSOR_SOURCE);

            Log.Debug(LogMessages.TAG, string.Format(LogMessages.SETTING_LEASHING_GATHER_INFO_CONTROLLER, gInit));

            // send init package
            var keyCreator = await authV2Exchanger.initExchanger(requestContext, null, creatorSensorGetter);

            creatorSensorGetter.keyCreator = keyCreator;

            // An init failure with DESFire retries once without it. The retry passes false, so it
            // cannot recurse again.
            if (keyCreator?.initSuccess == false && gInit)
            {
                Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_PROCESS_UNIVERSAL_CARD);
                return await processKeyCreator(mReader, gUuid, address, false);
            }
            else
                return await processKeyCreator(keyCreator, gUuid);
        }

        async Task<LeashingTarget> processKeyCreator(Reader mReader, Guid gUuid, string address,
            bool isAntipassbackDesfireOpendoorMode,
            int timeoutOpendoorMode,
            bool gInit)
        {
            Log.Debug(LogMessages.TAG, LogMessages.SETTING_LEASHING_PROCESS_CARD_UNIVERSAL);
            // The universal attempt uses the same DESFire rule. The anti-passback timeout is added
            // only in the open-door mode detected above.
            var requestContext = getRequestContext(mReader, address, gUuid, gInit, true);

            if (isAntipassbackDesfireOpendoorMode)
                requestContext.antiPassback = timeoutOpendoorMode;

            var creatorSensorGetter = ManagerRegistry.Readers.getDefaultCreatorSensorGetter(null, LogMessages.CREATOR_SENSOR_SOURCE);

            Log.Debug(LogMessages.TAG, string.Format(LogMessages.LEASHING_V2_INIT_EXCHANGER_INFO, gInit));

            var keyCreator = await authV2Exchanger.initExchanger(requestContext, null, creatorSensorGetter);

            creatorSensorGetter.keyCreator = keyCreator;

            if (keyCreator?.initSuccess == false && gInit)
            {
                Log.Debug(LogMessages.TAG, LogMessages.LEASHING_V2_RETRY_UNIVERSAL_CARD);
                return await processKeyCreator(mReader, gUuid, address, isAntipassbackDesfireOpendoorMode, timeoutOpendoorMode, false);
            }
            else
            {
                // Marks the key creator as universal, which ConnectReader reads to set isUniversal
                // for the card exchange.
                keyCreator.isRunningUniversalMode = true;
                return await processKeyCreator(keyCreator, gUuid);
            }
        }

        LfRequestContext getRequestContext(Reader mReader, string address, Guid gUuid, bool enableDESFire, bool isUniversal)
        {
            // Every credential lookup sends the init package, keeps the connection open, and uses
            // a timeout value of 5. enableDESFire follows the caller's flag.
            return new LfRequestContext(mReader)
            {
                sendInitPackage = true,
                sendDisconnect = false,
                connectedDevice = address,
                guidDevice = gUuid,
                isUniversal = isUniversal,
                timeouts = 5,
                isLeashingService = true,
                enableDESFire = enableDESFire
            };
        }
    }
}
