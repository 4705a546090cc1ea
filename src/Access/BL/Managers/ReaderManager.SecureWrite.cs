/*
 * Runs a reader's secure-configuration and information exchanges and keeps its stored record in
 * step with the server. The server calls (serial lookup, OTP PIN, server time, Wi-Fi MAC
 * allocation, company list) all go through the main auth client's preferences service, and several
 * of them save their result locally. writeSecure and beginWriteSecure build a ManagementContext
 * for the reader, run it through ConfigSecureHelper.ConfigurePipeline with the
 * SecureConfigHandlerPipeline, and record any failure on that context instead of throwing. The
 * lower-level senders (sendDecryptData, getEncryptData, desfireValidate, desfireAuth) check the
 * reader's uuid and IsConnecting before sending, then turn the raw answers into an
 * encrypted-command string, a marker or a status code. The remaining helpers delegate to
 * SensorConfigurationManager, map byte codes to names, or fill sensor configs with default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using Plugin.Settings.Abstractions;
using Polly;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using static com.cyrodor.Access.BL.Managers.Helper.ReaderSessionHelper;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.wallet.authV2.Models.Card;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models.BLE;
using ManagementContext = com.cyrodor.wallet.authV2.Models.ManagementContextV2;
using CardType = com.cyrodor.wallet.authV2.Models.Card.CardType;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Models;
using ICSharpCode.SharpZipLib.Zip.Compression;
using App.Bluetooth;
using AccessUtilities;
using Platform;
using System.ServiceModel.Security;
using Xamarin.Forms;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
            /// <summary>
            /// Looks the reader up on the server by serial number, scoped to the active user's
            /// account and ID. When the server returns null, old is left untouched and null is
            /// returned. Otherwise the hardware, identity and radio fields are copied from old onto
            /// the fetched object, so the returned reader carries the locally known values of those
            /// fields rather than whatever the server sent.
            /// </summary>
            public async Task<Reader> FetchBySerial(string serialNumber, Reader old,
            CancellationToken cancellationToken = default)
        {
            var user = GetActiveUser(true);
            var fetchedReader = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences().GetBySerial(user.AccountID, user.ID, serialNumber, cancellationToken);
            if (fetchedReader != null)
            {
                // Keep the fields from original reader
                fetchedReader.Identifier = old.Identifier;
                fetchedReader.Advertisement = old.Advertisement;
                fetchedReader.HardwareInfomation = old.HardwareInfomation;
                fetchedReader.Version = old.Version;
                fetchedReader.uuid = old.uuid;
                fetchedReader.DeviceId = old.DeviceId;
                fetchedReader.HardwareType = old.HardwareType;
                fetchedReader.BLEMacAddress = old.BLEMacAddress;
                fetchedReader.AntennaMacAddress = old.AntennaMacAddress;
                //save new record
                if (!string.Equals(fetchedReader.FriendlyName, old.FriendlyName))
                {
                    // Only the friendly name flows back into old, and old is the object that gets
                    // saved, so the stored record keeps all of its local fields and picks up the
                    // new name. The static string.Equals treats two nulls as equal, so a null name
                    // on both sides does not trigger a save.
                    old.FriendlyName = fetchedReader.FriendlyName;
                    await this.Set(old);
                }
            }

            return fetchedReader;
        }


        /// <summary>
        /// Write reader info, validate and request authenticate
        /// </summary>
        public async Task<BLEOutputParams> writeSecure(Reader reader, BLEInputParams input,
        IList<ReaderConfigStepData> stepDatas, ReaderConfigType type = ReaderConfigType.Unknow, Action<PelririoConfigContext> handleState = null, ConfigResultCode defaultError = ConfigResultCode.RESULT_CODE_INT_ERROR, bool enableWatchDog = false, FramingExchanger framingExchanger = null)
        {
            var tempLog = $"writeSecure: {reader.FriendlyName}";
            LogInfo(tempLog);
            // The config type is written onto the reader as an int before the reader is handed to
            // the context.
            reader.configType = (int)type;

            // Only ReaderConfigType.Configure gets the configuration context. Every other type,
            // including the default Unknow, gets the plain management context.
            var managementContext = type == ReaderConfigType.Configure
                                        ? ManagementContext.ManagementConfigurationContext()
                                        : ManagementContext.ManagementContext();
            managementContext.SetReader(reader);
            managementContext.SetRelationHandle(handleState);
            managementContext.SetConfigDefaultError(defaultError);
            managementContext.SetEnableWatchDog(enableWatchDog);

            // Set config data
            managementContext.SetWriteConfigData(stepDatas);

            try
            {
                var configResultCode = ConfigResultCode.RESULT_CODE_NOT_ACTION;
                // Runs the secure handler pipeline built for this same context, with the caller's
                // input. After the run, the outcome code is read from the context, but only the
                // pipeline's BLEOutputParams is returned.
                BLEOutputParams result = await ConfigSecureHelper.ConfigurePipeline(managementContext, input, ManagementPipeline.SecureConfigHandlerPipeline(managementContext));
                configResultCode = managementContext.Result();
                return result;
            }
            catch (Exception e)
            {
                // Any exception is logged, and the default error is recorded on the context. An
                // empty BLEOutputParams is then returned, so callers never see the exception and
                // must judge failure from the output alone.
                LogInfo(e.Message + e.StackTrace);
                var result = new BLEOutputParams();
                managementContext.SetError(defaultError);
                return result;
            }
        }

        /// <summary>
        /// Starts a secure write from already encrypted data. It uses a plain management context,
        /// marks it as a config-reader run, and sets the encrypted payload and the reboot flag. It
        /// then runs the same secure pipeline as writeSecure, but with no input params.
        /// </summary>
        private async Task<BLEOutputParams> beginWriteSecure(Reader reader, string dataEncrypted, ConfigResultCode defaultError = ConfigResultCode.RESULT_CODE_INT_ERROR, bool isReboot = false, ConfigResult defaultResult = null, ConfigState configState = ConfigState.UNING_CONFIG)
        {
            var tempLog = $"beginWriteSecure: {reader.FriendlyName}";
            LogInfo(tempLog);
            var managementContext = ManagementContext.ManagementContext();
            managementContext.SetReader(reader);

            // Set config state start
            if (defaultResult != null && configState != ConfigState.UNING_CONFIG && defaultResult.content.action == ResultAction.PIPELINE_CONTINUE)
            {
                // The caller's configState is used only when all three conditions hold: a
                // defaultResult is given, the state is not UNING_CONFIG, and the result's action
                // is PIPELINE_CONTINUE. In every other case the pipeline starts at TRANSPORT_KEY.
                // For example, a call with no defaultResult always starts at TRANSPORT_KEY,
                // whatever configState says.
                managementContext.SetConfigState(configState);
            }
            else
            {
                managementContext.SetConfigState(ConfigState.TRANSPORT_KEY);
            }

            managementContext.SetIsConfigReader(true);
            managementContext.SetConfigDefaultError(defaultError);

            // Set data encrytor
            managementContext.SetConfigDataEncryptorHandler(dataEncrytor: dataEncrypted);

            // Reboot after request authentication
            managementContext.SetReboot(isReboot);

            try
            {
                BLEOutputParams result = new BLEOutputParams();
                ConfigResultCode configResultCode = ConfigResultCode.RESULT_CODE_NOT_ACTION;
                // Input is null here, unlike writeSecure; the pipeline works from the encrypted
                // data that was set on the context.
                result = await ConfigSecureHelper.ConfigurePipeline(managementContext, null, ManagementPipeline.SecureConfigHandlerPipeline(managementContext));
                configResultCode = managementContext.Result();
                if (managementContext.readerResult != null)
                {
                    // When the pipeline left a reader result, its GetActiveKeyResponse is cleared
                    // before returning, and the END log line is skipped. The END line is written
                    // only when there is no reader result.
                    managementContext.readerResult.GetActiveKeyResponse = null;
                    return result;
                }
                LogInfo(tempLog + " END");

                return result;
            }
            catch (Exception e)
            {
                // Failure handling matches writeSecure: the exception is logged, the default error
                // goes onto the context, and an empty output is returned.
                LogInfo(e.Message + e.StackTrace);
                var result = new BLEOutputParams();
                managementContext.SetError(defaultError);
                return result;
            }
        }

        /// <summary>
        /// Sends one command string over the reader's framing exchanger and classifies the first
        /// byte of the first answer. That byte can be the success status or an ignored code.
        /// Otherwise the code checks for the C032 text anywhere in the answers, and anything else
        /// becomes a status code. A disconnected reader or any exception gives status "-1000" with
        /// MustEncrypted false.
        /// </summary>
        private async Task<ReaderCommandResponse> sendDecryptData(Reader reader, string dataEncrypted, string decryptData, List<string> ignoreCode)
        {
            var tempLog = $"sendDecryptData: {reader.FriendlyName}";
            LogInfo(tempLog);

            var response = new ReaderCommandResponse();
            // Open session
            var framingExchanger = reader.getFramingExchanger();
            // Send command - validate
            if (reader.IsConnecting)
            {
                try
                {
                    // The indexing below sits inside the try. An empty response list or an empty
                    // first answer therefore throws inside it and ends in the "-1000" branch.
                    IList<byte[]> responses = await framingExchanger.SendCommand(decryptData);
                    Byte[] resp = responses[0];
                    // Entries in ignoreCode are matched against the first byte written as two
                    // uppercase hex digits; for example, byte 0x6A matches the entry "6A". For an
                    // answer of bytes 00 12 34, the success branch stores the hex of 12 34 as the
                    // encrypted command.
                    if (resp[0] == this.APP_STATUS_SUCCESS || ignoreCode.Contains(resp[0].ToString("X2")))
                    {
                        response.MustEncrypted = true;
                        response.EncryptedCommand = Hex.encode(resp, 1, resp.Length - 1);
                        LogInfo("LF:CONFIG: " + tempLog + " : " + decryptData + " | " + response.EncryptedCommand);
                    }
                    else if (Hex.encode(responses, ',').IndexOf("C032") >= 0)
                    {
                        response.MustEncrypted = true;
                        response.EncryptedCommand = "C032";
                        LogInfo("LF:CONFIG: " + tempLog + " : " + decryptData + " | " + response.EncryptedCommand);
                    }
                    else
                    {
                        response.MustEncrypted = false;
                        // The status code drops the leading status byte, in the same way the
                        // encrypted command does above.
                        response.StatusCode = Hex.encode(resp, 1, resp.Length - 1);
                        LogInfo("LF:CONFIG: " + tempLog + " : " + decryptData + " | " + response.StatusCode);
                    }

                }
                catch (Exception e)
                {
                    response.MustEncrypted = false;
                    response.StatusCode = "-1000";
                    LogInfo("LF:CONFIG: " + tempLog + " CATCH : " + decryptData + " : " + e);
                }
            }
            else
            {
                response.MustEncrypted = false;
                response.StatusCode = "-1000";
                LogInfo("LF:CONFIG: " + tempLog + " : " + decryptData + " | " + "Device is disconnected!");
            }
            return response;
        }
        /// <summary>
        /// Builds a PIV Card aimed at the reader's uuid, loads one or several commands and any
        /// expected answers, and sends it. It returns the hex of the first answer when the last
        /// answer is the success status word. For ReadSAM, an authentication answer is also
        /// accepted. It returns "SW1269" when the error counts as an ignorable sensor error, and
        /// null in every other case, including a null uuid or a disconnected reader. Exceptions
        /// from sendCommand are not caught here.
        /// </summary>
        private async Task<string> getEncryptData(Reader reader, string command, List<string> datas, ReaderConfigType configType, bool enableWatchDog = false)
        {
            var tempLog = $"getEncryptData: {reader.FriendlyName}";
            LogInfo(tempLog);

            var framingExchanger = reader.getFramingExchanger();
            // This function using only for first 
            var targetDevice = reader.uuid;
            string encryptedCommand = null;
            if (targetDevice != null)
            {
                Card card = new Card(targetDevice, targetDevice);
                card.setReader(reader, configType); // Need to get data for read slot 1 or read slot 2. Because we don't know connection state.
                card.setCardType((int)CardType.PIV);
                // The watchdog time is set only when the caller asks for it; otherwise the card
                // keeps its own setting.
                if (enableWatchDog) card.setWatchDogTimeMilisecond(WatchDog.ACCESS_REPORT_PERIOD_PIV_DISCOVERY_MS);
                // Create command
                string[] commands = command.Split(' ');
                // A space-separated string becomes a command list. For example, "A1 B2" gives two
                // commands passed to setCommands, while "A1" gives one command passed to
                // setCommand.
                if(commands.Length > 1)
                {
                    card.setCommands(commands);
                }
                else
                {
                    card.setCommand(commands[0]);
                }
                if (datas != null) card.setCommandExpectedResponses(datas);

                // Open session
                framingExchanger = reader.getFramingExchanger();
                IList<byte[]> responses = null;
                // Send command - validate
                if (reader.IsConnecting)
                {
                    Cyteno.Core.Services.Log.Debug($"Tag.TEMP.{TAG}", $"[57503] --  ------- start sendCommand");
                    responses = await framingExchanger.sendCommand(card);
                    Cyteno.Core.Services.Log.Debug($"Tag.TEMP.{TAG}", $"[57503] --  ------- end sendCommand");
                    if (responses.Last().SequenceEqual(SW12_SUCCESS))
                    {
                        encryptedCommand = Hex.encode(responses[0]);
                        return encryptedCommand;
                    }
                    else
                    {
                        // For ReadSAM, the first answer may equal the authentication response even
                        // though the status word is not success; that answer is still returned as
                        // the encrypted command.
                        if (configType == ReaderConfigType.ReadSAM && responses[0].SequenceEqual(ReaderCommand.AUTH_RESPONSE))
                        {
                            encryptedCommand = Hex.encode(responses[0]);
                            return encryptedCommand;
                        }
                        var internalCode = Hex.encode(responses);
                        // Custom irgnore response for config.
                        foreach (var item in commands)
                        {
                            // Each sent command, followed by a comma, is stripped from the encoded
                            // answers so that only the reader's own codes remain. For example,
                            // with commands A1 and B2, the text "A1,B2,C3" becomes "C3" before the
                            // sensor-error check.
                            internalCode = internalCode.Replace(item + ",", "");
                        }
                        Cyteno.Core.Services.Log.Debug(TAG, "decryptCommand: internalCode " + internalCode);
                        if (IgnorePIVStateConfigurationControl.configSensorError(internalCode, reader.configSensorState))
                        {
                            encryptedCommand = "SW1269";
                            // When the error is accepted as ignorable, the reader's sensor-error
                            // state is reset to NONE_ERROR. This happens before the marker is
                            // returned.
                            reader.configSensorState = ConfigSensorState.NONE_ERROR;
                            return encryptedCommand;
                        }
                    }
                }
            }
            return encryptedCommand;
        }
        /// <summary>
        /// Checks a single DESFire command. Input with more than one space-separated command
        /// returns null before anything is sent. After sending, only the second answer is examined:
        /// when its hex contains "9000", the marker "SW1269" is returned; otherwise the result is
        /// null.
        /// </summary>
        private async Task<string> desfireValidate(Reader reader, string firstCommand, List<string> datas, ReaderConfigType configType)
        {
            var tempLog = $"desfireValidate: {reader.FriendlyName}";
            LogInfo(tempLog);

            // This function using only for first 
            var targetDevice = reader.uuid;
            string encryptedCommand = null;
            if (targetDevice != null)
            {
                Card card = new Card(targetDevice, targetDevice);
                card.setReader(reader, configType); // Need to get data for read slot 1 or read slot 2. Because we don't know connection state.
                card.setCardType((int)CardType.PIV);

                string[] commands = firstCommand.Split(' ');
                if(commands.Length != 1)
                {
                    return null;
                }
                else card.setCommand(commands[0]);
                if (datas != null) card.setCommandExpectedResponses(datas);
                //Session manage
                var framingExchanger = reader.getFramingExchanger();
                // Use for all card
                IList<byte[]> responses = null;
                // Send command - validate
                if (reader.IsConnecting)
                {
                    responses = await framingExchanger.sendCommand(card);
                    // With fewer than two answers, this index throws. The exception reaches the
                    // caller, because nothing in this method catches it.
                    var authRes = Hex.encode(responses[1]);
                    Cyteno.Core.Services.Log.Debug("desfire", "authRes: " + authRes);
                    if (authRes.ToLower().Contains("9000"))
                    {
                        encryptedCommand = "SW1269";
                        return encryptedCommand;
                    }
                }
            }
            return encryptedCommand;
        }

        /// <summary>
        /// Sends a DESFire authentication command and returns the whole first answer as hex,
        /// including its first byte, unlike sendDecryptData. A null uuid or a null command returns
        /// a response with default values. A disconnected reader, or any exception during the send,
        /// gives "-1000".
        /// </summary>
        private async Task<ReaderCommandResponse> desfireAuth(Reader reader, string command, IList<string> datas, ReaderConfigType configType)
        {
            var targetDevice = reader.uuid;
            var response = new ReaderCommandResponse();
            if (targetDevice != null)
            {
                Card card = new Card(targetDevice, targetDevice);
                card.setReader(reader, configType); // Need to get data for read slot 1 or read slot 2. Because we don't know connection state.
                card.setCardType((int)CardType.PIV);

                // Create command
                if (command == null) return response; // fix null command
                string[] commandS = command.Split(' '); ;
                if(commandS.Length > 1)
                {
                    card.setCommands(commandS);
                }
                else card.setCommand(command);
                if (datas != null) card.setCommandExpectedResponses(datas);
                //Session manage
                var framingExchanger = reader.getFramingExchanger();
                // Use for all card
                IList<byte[]> responses = null;
                // Send command - validate
                if (reader.IsConnecting)
                {
                    try
                    {
                        Cyteno.Core.Services.Log.Debug($"Tag.TEMP.{TAG}", $"[57503] --  ------- start sendCommand");
                        responses = await framingExchanger.sendCommand(card);
                        Cyteno.Core.Services.Log.Debug($"Tag.TEMP.{TAG}", $"[57503] --  ------- end sendCommand");
                        Byte[] resp = responses[0];
                        response.MustEncrypted = true;
                        // Encodes the full length of the first answer, from offset 0, so no status
                        // byte is dropped.
                        response.EncryptedCommand = Hex.encode(responses[0], 0, responses[0].Length);
                        LogInfo("LF:CONFIG:" + command + " | : " + response.EncryptedCommand);
                    }
                    catch
                    {
                        response.MustEncrypted = false;
                        response.StatusCode = "-1000";
                        LogInfo("LF:CONFIG: " + command + " : " + "-1000");
                    }
                }
                else
                {
                    response.MustEncrypted = false;
                    response.StatusCode = "-1000";
                    LogInfo("LF:CONFIG: " + command + " : " + "Device is disconnected!");
                }
            }
            return response;
        }
        /// <summary>
        /// Picks the answer codes that sendDecryptData should treat as success for a given config
        /// state. PIV_INFO, PIV_COMMAND, READER_CONFIG and CHECK_READY get ["ALL"]. INT_PARAM,
        /// ACTIVE, UNDO_SET_DEFAULT and UNDO_CHECK_READY get an empty list. Every other state gets
        /// ["6D00"]. For example, ACTIVE returns an empty list, so only the success byte passes.
        /// </summary>
        private List<string> getIgnoreCode (ConfigState state)
        {
            var ignoreCodes = new List<String>();
            if (state == ConfigState.PIV_INFO || state == ConfigState.PIV_COMMAND || state == ConfigState.READER_CONFIG || state == ConfigState.CHECK_READY)
            {
                ignoreCodes.Add("ALL");
            }
            else if (state != ConfigState.INT_PARAM && state != ConfigState.ACTIVE && state != ConfigState.UNDO_SET_DEFAULT && state != ConfigState.UNDO_CHECK_READY)
            {
                ignoreCodes.Add("6D00");
            }
            return ignoreCodes;
        }

        /// <summary>
        /// Asks the server for an OTP PIN for readerId, then copies only the PIN onto the locally
        /// stored reader and saves it. The cancellation check before the save means a call
        /// cancelled after the server answered leaves the local record unchanged.
        /// </summary>
        public async Task<Reader> RequestOtpPin(long readerId, long userId = -1, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Cyteno.Core.Services.Log.Info(TAG, $"RequestOtpPin Run");
            // userId -1 asks for the OTP as the active user.
            var user = userId == -1 ? GetActiveUser(true) : ManagerRegistry.Users.Get(userId);
            var otpReader = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences().RequestOtpPin(user, readerId, cancellationToken);
            Cyteno.Core.Services.Log.Info(TAG, $"RequestOtpPin END otp {otpReader?.otpPin}");
            Reader reader = await GetAsync(readerId);
            reader.otpPin = otpReader.otpPin;
            cancellationToken.ThrowIfCancellationRequested();
            Set(reader);
            return reader;
        }

        /// <summary>
        /// Returns the server time straight from the client, without caching it. A cancellation
        /// that arrives after the server answered discards the value by throwing.
        /// </summary>
        public async Task<long> FetchServerTime(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Cyteno.Core.Services.Log.Info(TAG, $"FetchServerTime Run");
            var serverTime = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences().RetrieveServerTime(cancellationToken);
            Cyteno.Core.Services.Log.Info(TAG, $"FetchServerTime END serverTime {serverTime}");
            cancellationToken.ThrowIfCancellationRequested();
            // The client gives -1 when the server sent no time or every attempt failed.
            return serverTime;
        }

        /// <summary>
        /// Asks the server to allocate a Wi-Fi MAC address for deviceId on behalf of the active
        /// user.
        /// </summary>
        public async Task<string> AllocateWifiMacAddress(string deviceId, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Cyteno.Core.Services.Log.Info(TAG, $"AllocateWifiMacAddress Run");
            var wifiMacAddress = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences().AllocateWifiMacAddress(GetActiveUser(true), deviceId, cancellationToken);
            Cyteno.Core.Services.Log.Info(TAG, $"AllocateWifiMacAddress END wifiMacAddress {wifiMacAddress}");
            // The allocation is cached under a per-device key built from the
            // KEY_WIFI_MAC_ALLOCATED format. It is stored before the cancellation check, so a
            // cancelled call still keeps the allocation.
            var storeKey = string.Format(StoreKeys.KEY_WIFI_MAC_ALLOCATED, deviceId);
            global::App.Access.SecureStorage.SetValue(storeKey, wifiMacAddress);
            cancellationToken.ThrowIfCancellationRequested();
            return wifiMacAddress;
        }
        
        #region COMMON_INTERNAL_HELPER_METHODS

        /// <summary>
        /// Passes the company listing straight through from the server, without storing anything
        /// locally.
        /// </summary>
        public async Task<IList<Reader>> FetchByCompany(User loggedInUser, Company company, CancellationToken cancellationToken = default)
        {
            var results = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences().ListByCompany(loggedInUser, company, cancellationToken);
            return results;
        }

        #endregion

        #region PRIVATE_HELPER_METHODS
        #region NEW_API

        /// <summary>
        /// Maps an LED setting to the byte value used in configuration. NONE and any unlisted value
        /// give 0, the same value as OFF, while DEFAULT gives 9.
        /// </summary>
        private static byte getLedConfigValue(ConfigLed statusKey)
        {
            switch (statusKey)
            {
                case ConfigLed.OFF:
                    return 0;
                case ConfigLed.RED:
                    return 1;
                case ConfigLed.GREEN:
                    return 2;
                case ConfigLed.BLUE:
                    return 3;
                case ConfigLed.DEFAULT:
                    return 9;
                case ConfigLed.NONE:
                default:
                    return 0;
            }
        }
        #endregion

        /// <summary>
        /// Maps the four listed byte values to key-type names; every other byte gives "PIV_UNKNOW".
        /// </summary>
        private string getKeyType(byte keyType)
        {
            switch (keyType)
            {
                case 158:
                    return "KEY_CARD_AUTH";
                case 156:
                    return "KEY_A_DIG_SIG";
                case 157:
                    return "KEY_A_MNGEMENT";
                case 154:
                    return "KEY_AUTH";
                default:
                    return "PIV_UNKNOW";
            }
        }
        /// <summary>
        /// Maps the six listed tag bytes to names; every other byte gives "GA_UNKNOW".
        /// </summary>
        private string getType(byte type)
        {
            switch (type)
            {
                case 124:
                    return "TAG_GA_MAIN";
                case 128:
                    return "TAG_GA_WITNESS";
                case 129:
                    return "TAG_GA_CHALLENGE";
                case 130:
                    return "TAG_GA_RESPONSE";
                case 131:
                    return "TAG_GA_COM_CHAL";
                case 132:
                    return "TAG_GA_AUTHCODE";
                default:
                    return "GA_UNKNOW";
            }
        }

        /// <summary>
        /// Only the two listed bytes have names; every other byte gives "WDHL_UNKNOW".
        /// </summary>
        private string getKeyTypeWin(byte keyType)
        {
            switch (keyType)
            {
                case 53:
                    return "KEY_REGISTER_STATE";
                case 54:
                    return "KEY_AUTHEN_STATE";
                default:
                    return "WDHL_UNKNOW";
            }
        }
        #region NEW_API
        /// <summary>
        /// Bytes 1 to 6 map to register and authentication tag names; every other byte, including
        /// 0, gives "UNKNOW".
        /// </summary>
        private string getTypeWin(byte type)
        {
            switch (type)
            {
                case 1:
                    return "TAG_REGISTER_GENERAL_DATA";
                case 2:
                    return "TAG_REGISTER_CONFIG_DATA";
                case 3:
                    return "TAG_REGISTER_SUCCESS";
                case 4:
                    return "TAG_AUTHEN_DEVICE_ID";
                case 5:
                    return "TAG_AUTHEN_KEY";
                case 6:
                    return "TAG_AUTHEN_SUCCESS";
                default:
                    return "UNKNOW";
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Loads the stored reader by its local store id and saves it only when a stored copy
        /// exists and IsChangedModelDb reports a difference. The stored copy is merged with
        /// UpdateModelDb and then saved. A reader with no stored copy is not inserted.
        /// </summary>
        public async System.Threading.Tasks.Task UpdateDBReader(Reader preader)
        {
            var _reader = await ManagerRegistry.Readers.GetAsync(preader.LocalStoreId());
            if (_reader != null && _reader.IsChangedModelDb(preader))
            {
                _reader = _reader.UpdateModelDb(preader);
                await ManagerRegistry.Readers.Set(_reader);
            }
        }

        public async Task<PelririoTransportContext<ConfigResultCode>> GenerateTransportKey(com.cyrodor.Access.Models.Reader reader, ManagementContext managementContextV2, CancellationToken cancellationToken = default)
        {
            PelririoTransportContext<ConfigResultCode> result;
            // Transport-key generation is entirely the work of SensorConfigurationManager.FacInit,
            // which is passed the reader and the context.
            result = await SensorConfigurationManager.FacInit ( reader, managementContextV2 );

            return result;
        }

        /// <summary>
        /// Repeats BeginManagement until the context yields a non-empty encrypted command, for at
        /// most four attempts. The check retryCount++ &lt; 4 passes for counts 0 to 3, so the
        /// logged counts run from 1 to 4. If the command appears on the second attempt, the loop
        /// stops with retryCount at 2. After four empty attempts, the empty result is returned.
        /// </summary>
        private async Task<String> initEncryptedCommand(com.cyrodor.Access.Models.Reader reader, ManagementContext managementContextV2)
        {
            string command = null;
            int retryCount = 0;
            while (retryCount++ < 4 && command.IsNullOrEmpty()) {
                Cyteno.Core.Services.Log.Debug(TAG, "initEncryptedCommand.............retryCount = " + retryCount.ToString());
                await ReaderSessionHelper.BeginManagement(reader, managementContextV2);
                command = managementContextV2.GetEncryptedCommand();
            }
            Cyteno.Core.Services.Log.Debug(TAG, "initEncryptedCommand.............result = " + command);
            return command;
        }
        public async Task<PelririoTransportContext<ConfigResultCode>> FactoryReset(com.cyrodor.Access.Models.Reader reader, ManagementContext managementContextV2, CancellationToken cancellationToken = default)
        {
            // Only the reader is passed to SensorConfigurationManager.FactoryReset.
            var result = await SensorConfigurationManager.FactoryReset(reader);

            return result;
        }

        #region TO_BE_REMOVE

        /// <summary>
        /// Opens an LF session and reads, in order: the reader info, the Wi-Fi MAC address, the
        /// sensor version, the SAM details and the current configuration. It returns true only when
        /// both the info and the Wi-Fi reads succeed and the last three reads run without throwing.
        /// A cancellation between any two steps throws.
        /// </summary>
        private async Task<bool> getReaderInfor(com.cyrodor.Access.Models.Reader reader, bool isSabretool = false, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            bool result = false;
            await Policy
                    .Handle<Exception>()
                    .Or<TimeoutException>()
                    .Retry(3).Execute(async () =>
                    {
                        if (isSabretool)
                        {
                            // issue that sabretool disconnect device after get info
                            // need delay to continue next operation (connect again)
                            await Task.Delay(3000);
                        }
                        // The sabretool context carries only the init, disconnect and leashing
                        // flags. The normal context also sets the scanning delay, the target uuid
                        // and its parsed GUID, PIV with Mifare, and whether DESFire may be used
                        // for this reader.
                        var lfContext = isSabretool ? new LfRequestContext(reader)
                        {
                            sendInitPackage = true,
                            sendDisconnect = false,
                            isLeashingService = false
                        } : new LfRequestContext(reader)
                        {
                            sendInitPackage = true,
                            sendDisconnect = false,
                            waitForResponse = true,
                            requestDelay = await AuthEngineRegistry.get<IAuthV2Scanning>().getDelay(),
                            connectedDevice = reader.uuid,
                            guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(reader.uuid),
                            isLeashingService = false,
                            cardType = CardType.PIV,
                            technology = Technology.Mifare,
                            enableDESFire = ManagerRegistry.BleDesFire.canAuthV2(reader)
                        };
                        try
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            await BeginLF(lfContext, reader);
                            cancellationToken.ThrowIfCancellationRequested();
                            // The init package goes only with the first exchange. Clearing the
                            // flag after BeginLF means the later reads on this context go without
                            // it.
                            lfContext.sendInitPackage = false;
                            PelririoTransportContext<Nothing> readInfoResult = await ManagerRegistry.Readers.ReadPelririoInfo(reader, lfContext);
                            cancellationToken.ThrowIfCancellationRequested();
                            var wifiMacInfo = PelririoTransportContext<Nothing>.dummy();
                            // The Wi-Fi read runs only after a successful info read; otherwise the
                            // dummy result stays in place and counts as a failure below.
                            if (readInfoResult.isSuccess)
                            {
                                wifiMacInfo = await ManagerRegistry.Readers.ReadWifiInfo(reader, lfContext);
                            }
                            cancellationToken.ThrowIfCancellationRequested();
                            if (readInfoResult.isSuccess && wifiMacInfo.isSuccess)
                            {
                                cancellationToken.ThrowIfCancellationRequested();
                                await ManagerRegistry.Readers.GetSensorVersion(reader, lfContext);
                                cancellationToken.ThrowIfCancellationRequested();
                                await ManagerRegistry.Readers.GetSamDetail(reader, lfContext);
                                cancellationToken.ThrowIfCancellationRequested();
                                await ManagerRegistry.Readers.GetCurrentConfiguration(reader, lfContext);
                                cancellationToken.ThrowIfCancellationRequested();
                                result = true;
                            }
                        }
                        finally
                        {
                            // EndLF runs in the finally block, so the session is closed whether
                            // the reads succeed, fail or are cancelled.
                            await EndLF(lfContext);
                        }
                    });
            return result;
        }
        private void onConfigStateHandle(PelririoConfigContext context)
        {

        }
        #endregion

        /// <summary>
        /// Applies the default configuration through SensorConfigurationManager. On success, the
        /// resulting transport configs are saved through Set. A cancellation that arrives after
        /// that point still throws, but the save has already been requested.
        /// </summary>
        private async Task<PelririoTransportContext<ConfigResultCode>> ConfigDefault(com.cyrodor.Access.Models.Reader reader, Action onConfigUniversal = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var result = await SensorConfigurationManager.ConfigureDefault(reader, onConfigUniversal, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            Cyteno.Core.Services.Log.Debug(TAG,$"ConfigDefault() - isResult: {result.isSuccess}");
            if (result.isSuccess)
            {
                this.Set(result.transportConfigs);
            }
            cancellationToken.ThrowIfCancellationRequested();
            return result;
        }

        /// <summary>
        /// Works like ConfigDefault, but passes the management context along so the base values are
        /// written inside that context. The transport configs are saved only when the result
        /// reports success.
        /// </summary>
        public async Task<PelririoTransportContext<ConfigResultCode>> ConfigBaseValue(com.cyrodor.Access.Models.Reader reader, ManagementContext contextV2, Action onConfigUniversal = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var result = await SensorConfigurationManager.ConfigureBaseValue(reader, contextV2, onConfigUniversal, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            Cyteno.Core.Services.Log.Debug(TAG,$"ConfigBaseValue() - isResult: {result.isSuccess} ");
            if (result.isSuccess)
            {
                this.Set(result.transportConfigs);
            }
            cancellationToken.ThrowIfCancellationRequested();
            return result;
        }

        public async Task<string> writeEncryptCommand(ManagementContext managementContextV2, com.cyrodor.Access.Models.Reader reader, String encryptCommand, bool isReboot = false)
        {
            // Only the encrypted command and the context reach
            // ConfigSecureHelper.WriteEncryptCommand, and its string result is returned unchanged.
            return await ConfigSecureHelper.WriteEncryptCommand(encryptCommand, managementContextV2);
        }

        public async Task<PelririoTransportContext<Nothing>> WriteSensorProfileConfig(com.cyrodor.Access.Models.Reader reader, SensorProfile sensorProfile)
        {
            // Writes the sensor profile as a presence-sensor config and returns the manager's
            // result as it is.
            var result = await SensorConfigurationManager.WritePresenceSensorConfig(reader, sensorProfile);

            return result;
        }

        public SensorInputConfig checkAndGetSensorInputConfigDefaultVal(SensorInputConfig currentSensorInputConfig)
        {
            // Returns the same instance when one is given, and a fresh default SensorInputConfig
            // only when the input is null.
            var res = currentSensorInputConfig;
            if (res is null)
            {
                res = new SensorInputConfig();
            }
            return res;
        }

        public PresentSensorConfig checkAndGetPresentConfigDefaultVal(PresentSensorConfig currentPresentSensorConfig)
        {
            // Fresh default sub-configs are built on every call, so no default object is shared
            // between two returned configs.
            var defaultDetectActionConfig = new PresentSensorConfig.DetectActionConfig();
            defaultDetectActionConfig.actionTypes.AddRange(new List<PresentSensorConfig.DetectActionType>
            {
                PresentSensorConfig.DetectActionType.DetectTypeENTER,
                PresentSensorConfig.DetectActionType.DetectTypeCONTINUOUSPRESENT,
                PresentSensorConfig.DetectActionType.DetectTypeUNKNOWN
            });
            // The defaults are a 300 mm enter threshold, 2000 ms of continuous presence,
            // inactivity at 200 mm for 300 seconds, and background detection off.
            var defaultEnterDetectTypeConfig = new PresentSensorConfig.EnterDetectTypeConfig { detectMotionThresholdMm = 300 };
            var defaultContinuousPresentDetectTypeConfig = new PresentSensorConfig.ContinuousPresentDetectTypeConfig { presentTimeMs = 2000 };
            var defaultInactiveDetectConfig = new PresentSensorConfig.InactiveDetectConfig { distanceMm = 200, timeoutSeconds = 300 };
            var defaultBackgroundConfig = new PresentSensorConfig.BackgroundConfig { Enabled = false };

            var res = currentPresentSensorConfig;
            if (res is null)
            {
                // A new config is enabled with normal sensitivity, and its pickup range and
                // force-auth distance are reset.
                res = new PresentSensorConfig
                {
                    Enabled = true,
                    sensorSensitive = PresentSensorConfig.SensorSensitive.SensorSensitiveNORMAL,
                };
                res.ResetblePickupRange();
                res.ResetforceAuthDistanceMm();
            }
            // Only sub-configs that are null get a default; existing ones are kept. Because a
            // non-null input is filled in place and returned, the caller's own object is changed.
            res.detectActionConfig = res.detectActionConfig is null ? defaultDetectActionConfig : res.detectActionConfig;
            res.enterDetectTypeConfig = res.enterDetectTypeConfig is null ? defaultEnterDetectTypeConfig : res.enterDetectTypeConfig;
            res.continuousPresentConfig = res.continuousPresentConfig is null ? defaultContinuousPresentDetectTypeConfig : res.continuousPresentConfig;
            res.inactiveDetectConfig = res.inactiveDetectConfig is null ? defaultInactiveDetectConfig : res.inactiveDetectConfig;
            res.backgroundConfig = res.backgroundConfig is null ? defaultBackgroundConfig : res.backgroundConfig;

            return res;
        }

        public int getInputIndex(IList<SensorInputConfig.Input> currentInputLines, SensorInputLine sensorInputLine)
        {
            // The first input on the matching line is looked up and its position returned. When no
            // input has that line, the result is null, and IndexOf gives -1.
            var result = currentInputLines.FirstOrDefault(i => i.Line == sensorInputLine);
            return currentInputLines.IndexOf(result);
        }

        public IList<SensorInputConfig.Input> buildSensorInputConfig(IList<SensorInputConfig.Input> inputs, SensorInputLine sensorInputLine, SensorInputSenseType sensorInputSenseType)
        {
            // ToList makes a new list, so adding or removing entries leaves the caller's list as
            // it was. The Input objects are shared, though, so a sense-type update below also
            // changes the caller's element.
            var mInputs = inputs.ToList();
            var targetInput = mInputs.FirstOrDefault(i => i.Line == sensorInputLine);
            // The sense type None means the line should have no entry. Any other value means the
            // line is active.
            var isInputActive = sensorInputSenseType != SensorInputSenseType.None;
            if (targetInput is null)
            {
                // An active line with no entry gets a new RelayControl input. A None request for a
                // missing line returns the copy unchanged.
                if (isInputActive)
                {
                    var input = new SensorInputConfig.Input { Line = sensorInputLine, senseType = sensorInputSenseType, Type = SensorInputType.RelayControl };
                    mInputs.Add(input);
                }
            }
            else
            {
                var index = getInputIndex(mInputs, sensorInputLine);
                if (index >= 0)
                {
                    if (isInputActive)
                    {
                        // An existing active line only has its sense type replaced; its Type and
                        // other fields stay as they were.
                        mInputs[index].senseType = sensorInputSenseType;
                    }
                    else
                    {
                        // Setting a line to None removes its entry. For example, inputs holding
                        // only line L, called with (L, None), give back an empty list.
                        mInputs.RemoveAt(index);
                    }
                }
            }

            return mInputs;
        }

        /// <summary>
        /// The status word of a successful PIV answer (90 00).
        /// </summary>
        private static readonly byte[] SW12_SUCCESS = { global::Firmware.ApduHelper.StatusSuccess1, global::Firmware.ApduHelper.StatusSuccess2 };

        /// <summary>
        /// The status byte that opens a successful answer to a configuration command.
        /// </summary>
        private readonly byte APP_STATUS_SUCCESS = 0x00;

        /// <summary>
        /// Reads the reader's Wi-Fi MAC address (GET_MAC_ADDR_COMMAND) into reader.WifiMacAddress:
        /// the answer without its status word, as hex. Succeeds only on a success status with an
        /// address in the answer.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> ReadWifiInfo(Reader reader, LfRequestContext lfContext)
        {
            var context = await ReaderSessionHelper.SendLFCommand(lfContext, GET_MAC_ADDR_COMMAND, DEFAULT_RETRY, false);
            // Requiring more than two bytes ensures there is at least one address byte beyond the
            // two-byte status. For example, a 10-byte answer leaves 8 bytes of address, which are
            // stored as hex.
            var isSuccess = context != null && context.isSuccess && context.Error == null && context.data != null && context.data.Length > 2;
            if (isSuccess)
            {
                reader.WifiMacAddress = Hex.encode(context.data, 0, context.data.Length - 2);
            }
            // The DESFire flag is carried over from the exchange and defaults to false when no
            // context came back.
            return new PelririoTransportContext<Nothing>(isSuccess, context?.isOverDesfire ?? false);
        }
    }
}
