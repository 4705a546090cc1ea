/*
 * Runs commands against a single reader and keeps the results on the Reader object. Management
 * commands go through doSendManagement. It prepares ReaderConfigScript for one ReaderConfigType,
 * runs it, and wraps its ConfigResult in a PelririoTransportContext. Info queries go through the
 * doGetInfo overloads, which send one ApduCmd over ReaderSessionHelper.TryLfSingle and deserialize
 * the reply with protobuf-net. Wiegand retrieval first initializes and connects an exchanger, then
 * requests and posts a replay, with Polly retries at both levels. Config and ConfigSecure run the
 * full configuration script and track the reader's identifier in iConfigReaders while it runs.
 */
using Polly;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using System.Threading.Tasks;
using System;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using Force.DeepCloner;

using System.Collections.Generic;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.wallet.authV2.Services.Contracts;
using System.Threading;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using com.cyrodor.Access.BL.Models;
using Cyteno.Core.Services;
using System.Collections;
using Newtonsoft.Json;
using System.Linq;
using Cyteno.Core.Extensions;
using Platform;
using AccessUtilities;
using AccessControl;
using com.cyrodor.Access.Utils;
using System.Collections.Concurrent;
using ProtoBuf;
using com.cyrodor.Access.Models.ModelsExtension;
using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;
using CardType = com.cyrodor.wallet.authV2.Models.Card.CardType;
using Device = Cyrodor.ZalleRix.CardSimLib.Proto.DeviceConfig.Device;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class ReaderManager :
        BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
        /// <summary>
        /// A null uuid does nothing. Otherwise the service is stopped after a fixed one-second
        /// pause, and any exception from the pause or the stop is logged and not rethrown, so
        /// callers never see a failure from this method.
        /// </summary>
        public async Task DisconnectManagement(string uuid)
        {
            if(uuid != null)
            {
                try
                {
                    await System.Threading.Tasks.Task.Delay(1000);
                    await AuthEngineRegistry.get<IAuthV2Management>().stopService(uuid);
                }
                catch (Exception ex)
                {
                    LogInfo("DisconnectManagement ex= " + ex);
                }
            }

        }

        /// <summary>
        /// The previous OSDP data is cleared before the session starts, so a failed start cannot
        /// return stale values. When the LF session cannot begin, null is returned.
        /// </summary>
        public async Task<OSDPConf> GetOSDPInfo(Reader reader, LfRequestContext lfContext)
        {
            reader.ClearOsdpInformationSet();
            var success = await ReaderSessionHelper.BeginLF(lfContext, null);

            if (!success)
            {
                return null;
            }

            return reader.OsdpConfiguration;
        }

        /// <summary>
        /// Init is given the same reader and type that Run later uses, and handleState receives
        /// ConfigState.Sending before the script starts. Only the ConfigResult inside the transport
        /// context is returned; the wrapper's own flags are dropped here.
        /// </summary>
        async Task<ConfigResult> doSendManagement(Reader reader, ReaderConfigType type, Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            ReaderConfigScript.Init(reader, type);
            onHandleState(handleState, ConfigState.Sending, type);
            Task<PelririoTransportContext<ConfigResult>> checkTask = ReaderConfigScript.Run(type,
                handleState,
                cancellationToken: cancellationToken, sensor: reader);

            var results = await checkTask;
            return results.getData();
        }

        /// <summary>
        /// Success means exactly ConfigResultCode.Success; any other code gives a failed context.
        /// The second flag is read from the reader after the script has finished, so it reflects
        /// the reader's state at that point.
        /// </summary>
        async Task<PelririoTransportContext<Nothing>> sendManagement(Reader reader, ReaderConfigType type,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            var results = await doSendManagement(reader, type, handleState, cancellationToken);
            return new PelririoTransportContext<Nothing>(
                results.Code == ConfigResultCode.Success,
                reader.isConfiguringOverDesfire());
        }

        /// <summary>
        /// The reply text is decoded whether or not the code was Success; an empty or null hex
        /// string becomes an empty string, not null.
        /// </summary>
        async Task<PelririoTransportContext<string>> sendManagementAndGetResult(Reader reader, ReaderConfigType type,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            var results = await doSendManagement(reader, type, handleState, cancellationToken);
            var context = new PelririoTransportContext<string>(
                results.Code == ConfigResultCode.Success,
                reader.isConfiguringOverDesfire());
            var context_res = decodeCLIResult(results.DecryptedDataHexStr);
            context.setData(context_res);
            return context;
        }

        public Task<PelririoTransportContext<Nothing>> UpdateOSDPInfo(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            // OsdpConfiguration must be non-null here, because its fields are read for this log
            // line before anything is sent.
            Log.Debug(TAG, "Update OSDP Info" + reader.OsdpConfiguration.secureChannelOptional.ToString() + "===="
                + reader.OsdpConfiguration.scbkConfigured.ToString() + "==="
                + reader.isOsdpInstallMode.ToString());

            return sendManagement(reader, ReaderConfigType.UpdateOSDP, handleState, cancellationToken);
        }

        public Task<PelririoTransportContext<Nothing>> SendCustomOSDPConfig(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagement(reader, ReaderConfigType.CustomOSDP, handleState, cancellationToken);
        }

        /// <summary>
        /// This and the wrappers below only choose a ReaderConfigType. The ones returning a string
        /// use sendManagementAndGetResult so the reader's decoded CLI reply is carried in the
        /// context data.
        /// </summary>
        public Task<PelririoTransportContext<Nothing>> RestartHidReader(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagement(reader, ReaderConfigType.RestartHidReader, handleState, cancellationToken);
        }

        /// <summary>
        /// Send CLI Command and doesn't reboot
        /// </summary>
        public Task<PelririoTransportContext<string>> SendCLICommand(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagementAndGetResult(reader, ReaderConfigType.SendCLICommand, handleState, cancellationToken);
        }

        public Task<PelririoTransportContext<string>> SendLocateByCLICommand(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagementAndGetResult(reader, ReaderConfigType.SendLocateByCLICommand, handleState, cancellationToken);
        }

        /// <summary>
        /// Send CLI Command and reboot
        /// </summary>
        public Task<PelririoTransportContext<string>> SendCLICommandAndReboot(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagementAndGetResult(reader, ReaderConfigType.SendCLICommandAndReboot, handleState, cancellationToken);
        }

        public Task<PelririoTransportContext<Nothing>> PowerCycleRModule(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagement(reader, ReaderConfigType.PowerCycleRModule, handleState, cancellationToken);
        }

        public Task<PelririoTransportContext<Nothing>> Reboot(Reader reader,
            Action<PelririoConfigContext> handleState, CancellationToken cancellationToken = default)
        {
            return sendManagement(reader, ReaderConfigType.Reboot, handleState, cancellationToken);
        }

        /// <summary>
        /// Begins the LF session itself and returns a failed context if it cannot start. The
        /// session is not ended here.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> GetConfigSupportTags(Reader reader, LfRequestContext lfContext)
        {
            var result = true;

            var success = await ReaderSessionHelper.BeginLF(lfContext, null);

            if (!success)
            {
                return new PelririoTransportContext<Nothing>(false);
            }

            var cmdBle = ApduCmd.PELRIRIO_GET_CONFIG_CAPABILITIES;

            var context = await doGetInfo(cmdBle, lfContext);

            if (context.IsSuccess)
            {
                // Only ConfigurationTags is copied to the reader from the decoded Configuration.
                // On failure the reader's existing tags are left as they were.
                var res = Serializer.Deserialize<Configuration>(new System.IO.MemoryStream(context.Data));
                reader.ConfigurationTags = res.ConfigurationTags;
            }
            else
            {
                result = false;
            }

            return new PelririoTransportContext<Nothing>(result);
        }

        /// <summary>
        /// A null from TryLfSingle is turned into a failed context, so callers never get null back.
        /// Data may still be null, which is why GetWiegand checks it.
        /// </summary>
        async Task<PelririoTransportContext<LfData>> TryLfAndFallbackLocalManagement(
            LfRequestContext lfContext, ApduCmd cmd)
        {
            PelririoTransportContext<LfData> context = await ReaderSessionHelper.TryLfSingle(
                lfContext,
                cmd);

            if (context == null)
            {
                context = new PelririoTransportContext<LfData>(false);
            }

            return context;
        }

        /// <summary>
        /// The kind checks are tried in order: inline or IoT readers get a one-element list, HID R
        /// modules get the plain int, and any other reader is left unchanged.
        /// </summary>
        private void setOutput(Reader reader, Configuration.CardOutput output)
        {
            if (reader.IsInline() || reader.IsIotSensor())
            {
                reader.InLineIotModuleOutput = new List<int>(){ (int)output };
            }
            else if (reader.IsHidRModule())
            {
                reader.HidRModuleOutput = (int)output;
            }
        }

        // Test log
        public void logDebugOneCommandData(Configuration configuration, IList<string> configTag, string pageTag)
        {
            // Runs through TaskRunner with errors suppressed, so a tag that names no property,
            // which makes GetProperty return null and GetValue throw, only ends the logging
            // silently.
            TaskRunner.RunAndSuppressError(() =>
            {
                // The password is masked on a deep clone, so the caller's configuration keeps its
                // real value.
                var configurationCloned = configuration.DeepClone();

                if (configurationCloned.telnetServerConfig != null
                    && !string.IsNullOrEmpty(configurationCloned.telnetServerConfig.Password))
                {
                    configurationCloned.telnetServerConfig.Password = "******";
                }

                // oneCommandLoggingTags is shared and only grows, so each call logs every tag seen
                // so far. For example, a first call with [A] and a later call with [B] logs both A
                // and B on the second call.
                foreach (string s in configTag)
                {
                    if (!oneCommandLoggingTags.Contains(s))
                        oneCommandLoggingTags.Add(s);
                }

                foreach (string s in oneCommandLoggingTags)
                {
                    // ScbkKeyBytes is never dumped; its value is always written as a mask.
                    if (s == "ScbkKeyBytes")
                    {
                        Log.Debug("=== " + pageTag + " - " + s + " ===", "******");
                        continue;
                    }

                    object obj = configurationCloned.GetType().GetProperty(s).GetValue(configurationCloned, null);
                    Log.Debug("=== " + pageTag + " - " + s + " ===", ObjectDumper.Dump(obj));
                }
            });
        }

        /// <summary>
        /// No session is begun here, unlike GetConfigSupportTags. On failure a new context with
        /// success false and no data replaces the prepared one.
        /// </summary>
        public async Task<PelririoTransportContext<Configuration>> GetCurrentConfiguration(Reader reader, LfRequestContext lfContext)
        {
            var result = new PelririoTransportContext<Configuration>(true);

            var cmdBle = ApduCmd.PELRIRIO_GET_CONFIGURATION;
            var context = await doGetInfo(cmdBle, lfContext);

            if (context.IsSuccess)
            {
                var res = Serializer.Deserialize<Configuration>(new System.IO.MemoryStream(context.Data));
                result.setData(res);
            }
            else
            {
                result = new PelririoTransportContext<Configuration>(false);
            }

            return result;
        }

        public async Task<BitTransformation> GetBitTransformationConfig(Reader reader, LfRequestContext lfContext)
        {
            var result = new BitTransformation();

            var context = await ReaderSessionHelper.TryLfSingle(
                lfContext,
                cmd: ApduCmd.PELRIRIO_BIT_TRANSFORMATION_GET
            );

            // A failed read still yields an object, with TransformationMode set to Disabled, so
            // callers never get null.
            if (context.IsSuccess)
            {
                result = Serializer.Deserialize<BitTransformation>(new System.IO.MemoryStream(context.Data.DataBytes));
            }
            else {
                result = new BitTransformation();
                result.TransformationMode = BitManipulationMode.Disabled;
            }

            return result;
        }

        public async Task<PelririoTransportContext<Nothing>> EnableLed(Reader reader, bool enable,
            Action<PelririoConfigContext> handleState, 
            ConfigLed connectedState = ConfigLed.NONE, 
            ConfigLed powerState = ConfigLed.NONE,
            CancellationToken cancellationToken = default)
        {
            try
            {
                // The LED fields are put on the reader before the UpdateLEDInfo script runs.
                // ConfigLed values are stored as their enum names; for example, ConfigLed.NONE
                // becomes "NONE".
                reader.IsUpdateLED = true;
                reader.IsEnableLED = enable;
                reader.ConnectedLEDState = connectedState.ToString();
                reader.PowerLEDState = powerState.ToString();

                return await sendManagement(reader, ReaderConfigType.UpdateLEDInfo, handleState, cancellationToken);
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                // IsUpdateLED is cleared on every path, including exceptions. IsEnableLED and the
                // two LED states keep the values set above.
                reader.IsUpdateLED = false;
            }
        }

        /// <summary>
        /// Returns null for a null reader or when the session cannot begin. Two queries follow. The
        /// first sets AvailableFeatures only when it succeeds. The second's bytes are deserialized
        /// into reader.Device and also returned as they are.
        /// </summary>
        public async Task<byte[]> GetDevConfigInfo(Reader reader, LfRequestContext lfContext)
        {
            if (reader == null)
            {
                return null;
            }

            var success = await ReaderSessionHelper.BeginLF(lfContext, null);

            if (!success)
            {
                return null;
            }

            var cmdBle = ApduCmd.PELRIRIO_SUPPORTS_DEV_CONFIG;

            var context = await doGetInfo(cmdBle, lfContext);

            if (context.IsSuccess)
            {
                reader.AvailableFeatures = Serializer.Deserialize<AvailableFeatures>(new System.IO.MemoryStream(context.Data));
            }

            cmdBle = ApduCmd.PELRIRIO_GET_DEVICE_CONFIGURATION;
            context = await doGetInfo(cmdBle, lfContext);

            reader.Device = Serializer.Deserialize<Device>(new System.IO.MemoryStream(context.Data));

            return context.Data;
        }

        async Task<bool> RetryWhenFail(Func<Task<bool>> func)
        {
            // Only a false result triggers a retry, so a call runs at most five times: one try
            // plus four retries. The last result is returned. Exceptions are not handled by this
            // policy and propagate to the caller.
            var policy = Policy.HandleResult<bool>(b => !b).RetryAsync(4);
            return await policy.ExecuteAsync(async () => await func());
        }
        
        async Task<bool> TryConnectForGetWeigand(Reader reader, string coreUuid, string serial, string aesKey,
            CancellationToken cancellationToken = default)
        {
            // One context is built and reused by every attempt. It uses CHUID card type, auto
            // scan, no DESFire and the scanning service, with its own init-package and disconnect
            // flags turned off.
            var lfContext = new LfRequestContext(reader)
            {
                sendInitPackage = false,
                sendDisconnect = false,
                connectedDevice = coreUuid,
                guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(coreUuid),
                isLeashingService = false,
                cardType = CardType.CARD_CHUID,
                technology = Technology.AUTO_SCAN,
                enableDESFire = false
            };

            return await RetryWhenFail(async () =>
            {
                // Each attempt first initializes the exchanger and then connects it. A null key
                // creator counts as a failed attempt and leads to a retry.
                var keyCreator = await InitExchanger(reader, coreUuid, serial, aesKey, false, cancellationToken);

                if(keyCreator == null)
                {
                    Log.Debug("GetWeigand", "GetWeigand.....error because cannot init exchanger");
                    
                    return false;
                }

                var isConnected = await ConnectExchanger(lfContext, cancellationToken);
                if (!isConnected)
                {
                    Log.Debug("GetWeigand", "GetWeigand.....error because cannot connect exchanger");

                    return false;
                }

                return true;
            });
        }

        public async Task<string> GetWiegand(Reader reader, string coreUuid, string serial, string aesKey, Action showCardTapping,
            CancellationToken cancellationToken = default)
        {
            LogInfo("GetWeigand ()");

            string result = null;

            // Every outer attempt calls TryConnectForGetWeigand, which retries on its own, so one
            // call can make up to 5 × 5 = 25 connection attempts.
            await RetryWhenFail(async () =>
            {
                var isConnected = await TryConnectForGetWeigand(reader, coreUuid, serial, aesKey, cancellationToken);

                if (!isConnected) return false;

                // Two three-second waits add up to six seconds before the tap prompt, and another
                // six seconds follow it. The prompt is shown again on every attempt that gets
                // connected.
                await Task.Delay(3000);
                await Task.Delay(3000);
                showCardTapping();

                await Task.Delay(3000);
                await Task.Delay(3000);

                var context = await TryLfAndFallbackLocalManagement(
                    new LfRequestContext(reader)
                    {
                        connectedDevice = coreUuid,
                        scanProfile = 22L
                    },
                    cmd: ApduCmd.PELRIRIO_GET_REPLAY);

                // A missing reply ends the attempt after a 200 ms pause, and the outer policy
                // retries it.
                if (context.Data == null || context.Data.DataBytes == null)
                {
                    Log.Debug("GetWeigand", "PELRIRIO_GET_REPLAY err");

                    await Task.Delay(200);

                    return false;
                }

                // Converter works from the serial and the raw reply bytes. Only the out-format
                // value is posted below.
                var (inExchangerFormat, outExchangerFormat) = Converter(serial, context.Data.DataBytes);

                try
                {
                    var replayGot = await doPostReplay(reader.CreateLfRequestContextWithRTTech(
                        connectedDevice: coreUuid,
                        deviceAddress: coreUuid // Isn't using but don't remove it
                    ), outExchangerFormat, null);

                    // result is set only from a successful post. If all five outer attempts fail,
                    // null is returned.
                    result = replayGot.GetWiegand();
                    Log.Debug("GetWeigand", "result= " + result);

                    return true;
                }
                catch (Exception e)
                {
                    Log.Debug("GetWeigand", "ex= " + e);

                    await Task.Delay(200);
                    return false;
                }
            });

            return result;
        }

        /// <summary>
        /// Chooses the leashing or the scanning service from the context. Cancellation is checked
        /// once, before the try, so it surfaces as an exception rather than a false result.
        /// </summary>
        async Task<bool> ConnectExchanger(LfRequestContext lfContext, CancellationToken cancellationToken = default)
        {
            IAuthV2Ble v2Service;
            if(lfContext.isLeashingService)
            {
                v2Service = AuthEngineRegistry.get<IAuthV2Leashing>();
            }
            else
            {
                v2Service = AuthEngineRegistry.get<IAuthV2Scanning>();
            }

            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                // A non-null error from startService or sendInitPackage is turned into an
                // exception so that both failures share the same cleanup.
                var err = await v2Service.startService(lfContext.connectedDevice);

                if (err != null)
                {
                    throw new Exception();
                }

                err = await v2Service.sendInitPackage(lfContext, false, false);

                if (err != null)
                {
                    throw new Exception();
                }

                // The result of readCommandApdu is not checked; only an exception from it makes
                // the connection fail.
                await v2Service.readCommandApdu(lfContext.connectedDevice, 5);

                return true;
            }
            catch (Exception ex)
            {
                LogInfo("ConnectExchanger got exception: " + ex);

                // On any failure the service is stopped and a 200 ms pause follows before false is
                // returned.
                await v2Service.stopService(lfContext.connectedDevice);
                await Task.Delay(200);
            }

            return false;
        }

        private async Task<KeyCreatorV2> InitExchanger(Reader reader, string coreUuid, string serial, string aesKey,
            bool isLeashingService = false, CancellationToken cancellationToken = default)
        {
            // The transport key comes from aesKey and serial. Because it is passed as the getter's
            // key, the getter returns it instead of looking one up by major and minor.
            var transKey = ReaderManagerHelper.getTransportKey(aesKey, serial);
            var sensorGetter = getDefaultCreatorSensorGetter(null, transKey);
            var lfContext = new LfRequestContext(reader)
            {
                connectedDevice = coreUuid,
                isLeashingService = isLeashingService,
                antiPassback = 0,
                enableDESFire = false
            };

            cancellationToken.ThrowIfCancellationRequested();
            if (isLeashingService)
            {
                return await AuthEngineRegistry.get<IAuthV2Leashing>()
                    .initExchanger(lfContext, null, sensorGetter);
            }

            return await AuthEngineRegistry.get<IAuthV2Scanning>()
                .initExchanger(lfContext, null, sensorGetter);
        }

        public CreatorSensorGetter getDefaultCreatorSensorGetter(Action<bool> onUpdateSupportUniversal = null
            , string key = "")
        {
            var cutils = AuthEngineRegistry.get<IAuthV2Util>();

            return new CreatorSensorGetter(
                // key getter
                getTransportKey: (major, minor) => key.IsNullOrEmpty() ? ManagerRegistry.Readers.GetTransportKey(major, minor) : key,
                updaterConfigTime: async (time, major, minor, uuid) => {
                    // This and the callbacks below pass a null or empty uuid through unchanged.
                    // Any other uuid is normalized via parseUuid(...).ToString() before the reader
                    // record is updated.
                    await ManagerRegistry.Readers.UpdateConfigurationTime(time, major, minor, uuid.IsNullOrEmpty()
                            ? uuid
                            : cutils.parseUuid(uuid).ToString());
                },
                updateSilentMode: async (response, major, minor, uuid) =>
                {
                    await ManagerRegistry.Readers.UpdateSilentMode(
                        (ResponseUIType)response,
                        major, minor,
                        uuid.IsNullOrEmpty() ? uuid : cutils.parseUuid(uuid).ToString());
                },
                updateUniversalSupport: async (enableUniversal, major, minor, uuid) =>
                {
                    await ManagerRegistry.Readers.UpdateSupportUniversal(enableUniversal,
                        major, minor,
                        uuid.IsNullOrEmpty() ? uuid : cutils.parseUuid(uuid).ToString(),
                        onUpdateSupportUniversal);
                });
        }

        /// <summary>
        /// Returns the same fixed key for every major and minor, and all three update callbacks
        /// complete without doing anything.
        /// </summary>
        public CreatorSensorGetter getDefaultCreatorSensorGetterForLoCalManagement()
        {
            return new CreatorSensorGetter(
                getTransportKey: (major, minor) => "00000000000000000000000000000000",
                updaterConfigTime: async (time, major, minor, uuid) =>
                {
                    await Task.CompletedTask;
                },
                updateSilentMode: async (response, major, minor, uuid) => {
                    await Task.CompletedTask;
                },
                updateUniversalSupport: async (enableUniversal, major, minor, uuid) =>
                {
                    await Task.CompletedTask;
                });
        }

        async Task<SerialParser> generateManufacture(long cardSystemID, string command = "-1",
            int txPower = -1, string doorName = "-1", string serialHex = "-1", string pelririoKey = "-1", bool isRead = false, string encryptData = "-1")
        {
            var serialParser = new SerialParser("-1", "-1");
            // then set to manufacture data

            var cs = ManagerRegistry.CardSystems.Get(cardSystemID);

            var keyStr = cs.AesKey;
            serialParser.setKey(keyStr);
            serialParser.setOpenDoorInfo(command);
            serialParser.AntiPassbackTimeout = cs.APBTimeOut;

            return serialParser;
        }

        public async Task<Reader> Generate(KeyCreatorV2 keyCreator)
        {
            // beaconMajor and beaconMinor go through Convert.ToInt32 and identifier through
            // Guid.Parse, so values in the wrong format throw before any lookup.
            return await Generate(Convert.ToInt32(keyCreator.beaconMajor),
                                    Convert.ToInt32(keyCreator.beaconMinor),
                                    Guid.Parse(keyCreator.identifier));
        }

        public async Task<Reader> Generate(int major, int minor, System.Guid identifier)
        {
            // A major of zero or less yields null and no reader is stored.
            if (major <= 0)
            {
                return null;
            }

            var serial = new SerialParser(major, minor).ManufactureDataID;
            // The ID comes only from major and minor, so the same pair always maps to the same
            // stored record.
            var readerId = Reader.generateReaderID(major, minor);

            var reader = await GetAsync(readerId);

            if (reader != null)
            {
                // An existing reader keeps its stored Identifier and fields. Its accessible card
                // systems are recomputed only when its CardSystemID has moved away from the one in
                // its serial.
                if(reader.CardSystemID != reader.CardSystemIdFromSerial)
                {
                    reader.AccessibleCardSystemIDs = ManagerRegistry.CardSystems.GetAccessibleCardSystemIDs(reader.CardSystemIdFromSerial);
                }

                return reader;
            }

            // A new reader starts with CardSystemID equal to major and is saved with Set before it
            // is returned.
            reader = new Reader
            {
                ID = readerId,
                Identifier = identifier.ToString(),
                CardSystemIdFromSerial = major,
                ReaderIdFromSerial = minor,
                CardSystemID = major,
                Serial = serial
            };

            reader.AccessibleCardSystemIDs = ManagerRegistry.CardSystems.GetAccessibleCardSystemIDs(reader.CardSystemIdFromSerial);

            await Set(reader);

            return reader;
        }

        static string GetAesKey(long cardSystemIdFromSerial)
        {
            string key = null;

            if (key.IsNullOrEmpty())
            {
                key = "00000000000000000000000000000000";
            }

            // The fixed default is returned only when no card system is stored under this ID.
            // Otherwise the card system's AesKey is returned as it is.
            var tmpCardSys = ManagerRegistry.CardSystems.Get(cardSystemIdFromSerial);

            if (tmpCardSys != null)
            {
                key = tmpCardSys.AesKey;
            }

            return key;
        }

        /// <summary>
        /// Spaces are removed before the header checks. When the fixed header is present it is
        /// removed from the front. Otherwise the first matching entry of
        /// BLEOpenDoorHeaderUnsupportCmd is removed from the front and the rest of the list is
        /// skipped.
        /// </summary>
        string getBlobCard(BuildingAccess ba)
        {
            string blobCard = ba.CardInfo.Replace(" ", "");

            // For example, "FF 20 56 00 AB" becomes "FF205600AB" and then "AB".
            if (blobCard.StartsWith("FF205600", StringComparison.CurrentCulture))
            {
                blobCard = blobCard.Remove(0, "FF205600".Length);
            }
            else
            {
                var BLEOpenDoorHeaderUnsupportCmd = STICKER.BLEOpenDoorHeaderUnsupportCmd;

                // A null or empty header list leaves the string unchanged. The comparisons use the
                // current culture.
                if (BLEOpenDoorHeaderUnsupportCmd != null && BLEOpenDoorHeaderUnsupportCmd.Length > 0)
                {
                    foreach (var cmd in BLEOpenDoorHeaderUnsupportCmd)
                    {
                        if (blobCard.StartsWith(cmd, StringComparison.CurrentCulture))
                        {
                            blobCard = blobCard.Remove(0, cmd.Length);
                            break;
                        }
                    }
                }
            }

            return blobCard;
        }

        public string GetConnectedReader(long baID)
        {
            string connectedReaderSerial = string.Empty;

            iConnectedPKI.TryGetValue(baID, out connectedReaderSerial);

            return connectedReaderSerial;
        }

        public async Task<T> doGetInfo<T>(LfRequestContext lfContext, ApduCmd cmd,
            byte[] cmdData = null, APDU_CMD_TYPE cmdType = default, bool throwIfNotSuccess = false) where T : ProtoBuf.IExtensible, new()
        {
            // On failure without throwIfNotSuccess, a freshly constructed T is returned, so
            // callers cannot tell an empty reply from a failed one.
            var result = new T();

            var context = await doGetInfo(cmd, lfContext, cmdData, cmdType, throwIfNotSuccess);

            if (context.IsSuccess)
            {
                result = Serializer.Deserialize<T>(new System.IO.MemoryStream(context.Data));
            }
            else if (throwIfNotSuccess)
            {
                throw context.exception;
            }

            return result;
        }

        async Task<PelririoTransportContext<byte[]>> doGetInfo(ApduCmd cmd, LfRequestContext lfContext,
        byte[] cmdData = null, APDU_CMD_TYPE cmdType = default, bool throwIfNotSuccess = false)
        {
            // With throwIfNotSuccess, a not-supported command is rethrown through
            // ThrowIfNotSupportCmd. Otherwise the connection, exchanger and service-not-found
            // checks run in that order. Each check is called with ?., so a null exception skips
            // all of them.
            var context = await ReaderSessionHelper.TryLfSingle(
                lfContext,
                cmd: cmd,
                cmdData: cmdData,
                cmdType: cmdType
            );

            if (throwIfNotSuccess && !context.IsSuccess)
            {
                if (context.IsNotSupportCmd)
                {
                    context.exception?.ThrowIfNotSupportCmd();
                }
                else
                {
                    context.exception?.ThrowIfIsNotConnected();
                    context.exception?.ThrowIfNotExchanger();
                    context.exception?.ThrowIfServiceNotFound();
                }
            }

            return new PelririoTransportContext<byte[]>(context.IsSuccess, data: context.Data.DataBytes);
        }

        /// <summary>
        /// With runInOneSession true the caller owns the open session. With false this method
        /// begins it and always ends it. Pelririo BL readers are not queried and get an empty
        /// SensorVersion, and errors are logged and leave it empty.
        /// </summary>
        public async Task<SensorVersion> GetSensorVersion(Reader reader, LfRequestContext lfContext = null, bool runInOneSession = true)
        {
            var result = new SensorVersion();

            if (!reader.IsPelririoBl())
            {
                try
                {
                    // The result of BeginLF is not checked. A failed query returns an empty
                    // SensorVersion, because doGetInfo is called without throwIfNotSuccess.
                    if(!runInOneSession) await ReaderSessionHelper.BeginLF(lfContext, null);
                    result = await doGetInfo<SensorVersion>(lfContext, ApduCmd.GetSensorVersion);
                }
                catch (Exception e)
                {
                    Log.Exception(TAG, "GetSensorVersion", e);
                }
                finally
                {
                    // Runs even after an exception, so a session begun here is always ended.
                    if (!runInOneSession) await ReaderSessionHelper.EndLF(lfContext, false);
                }
            }

            reader.SensorVersion = result;

            return result;
        }

        /// <summary>
        /// Errors and Pelririo BL readers both leave an empty SensorTemperature on the reader.
        /// </summary>
        public async Task<SensorTemperature> GetSensorOperationInfo(Reader reader, LfRequestContext lfContext)
        {
            var result = new SensorTemperature();
            try
            {
                if (!reader.IsPelririoBl())
                {
                    // Unlike GetSensorVersion, no session is begun or ended here.
                    result = await doGetInfo<SensorTemperature>(lfContext, ApduCmd.GetSensorTemperature);
                }
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "GetSensorTemperature", e);
            }

            reader.SensorOperationInfo = result;

            return result;
        }

        /// <summary>
        /// The reader's CLI answer comes back as hex; it is its text (UTF-8). Empty stays empty.
        /// </summary>
        static string decodeCLIResult(string hexResult)
        {
            if (string.IsNullOrEmpty(hexResult))
            {
                return string.Empty;
            }

            // For example, "4F4B" becomes the bytes 0x4F and 0x4B and then the text "OK".
            return System.Text.Encoding.UTF8.GetString(global::AccessControl.HexConverter.HexToByteArray(hexResult));
        }

        public async Task<PelririoTransportContext<ConfigResult>> Config(Reader reader,
            Action<PelririoConfigContext> handleState, ReaderConfigType type,
            ReaderConfigType fallbackType = ReaderConfigType.Unknow, CancellationToken cancellationToken = default)
        {
            // Leashing is unpaused and scanning and beacon are turned off before configuring. The
            // finally only logs, so exceptions from ConfigSecure reach the caller.
            LeashingManager.SetLeashingPaused(false);
            await AppManager.GetInstance().TurnScanningAndBeaconOff();
            var result = PelririoTransportContext<ConfigResult>.dummy();
            try
            {
                reader.IsReset = false;
                
                LogInfo("Start ConfigSecure");
                result = await ConfigSecure(reader, handleState, type, fallbackType, cancellationToken);
            }
            finally
            {
                LogInfo("Config ConfigSecure finally");
            }

            LogInfo("Config return");
            
            return result;
        }

        private async Task<PelririoTransportContext<ConfigResult>> ConfigSecure(Reader reader,
            Action<PelririoConfigContext> handleState,
            ReaderConfigType type = ReaderConfigType.Unknow,
            ReaderConfigType fallbackType = ReaderConfigType.Unknow,
            CancellationToken cancellationToken = default)
        {
            reader.Advertisement = UtilsHelper.GetBeaconUUID(true);

            var result = PelririoTransportContext<ConfigResult>.dummy();
            var identifier = reader.Identifier;

            // The identifier is recorded in iConfigReaders while the script runs and removed in
            // the finally on every path.
            lock (Locker)
            {
                iConfigReaders.Add(identifier);
            }


            try
            {
                // For readers that support one command, the one-command data is fetched with the
                // fallback type. If no data comes back, type becomes fallbackType. For example,
                // type X with fallback Y and no data runs Y.
                if (reader.IsSupportOneCommand())
                {
                    ReaderConfigScript.Init(reader, fallbackType);
                    await ReaderConfigScript.GetOneCommandData(fallbackType);

                    if (reader.OneConfigData == null)
                    {
                        type = fallbackType;
                    }
                    else
                    {
                        syncTag29Tag38(reader.OneConfigData);
                    }
                }

                // Init runs again because type may differ from the fallback type the script was
                // prepared with above.
                ReaderConfigScript.Init(reader, type);

                result = await ReaderConfigScript.Run(type, handleState, cancellationToken: cancellationToken, sensor: reader);
            }
            finally
            {
                iConfigReaders.Remove(identifier);
            }

            return result;
        }
    }
}
