/*
 * Builds and runs the scripted configuration of a reader. Each static ReaderConfigStep pairs a
 * label (mostly translated), a ConfigState, a Names value, a payload provider and optional hooks
 * for validation, reader filtering and post-write handling, and CONFIG_READER_STEPS puts these
 * shared step objects in order, one list per ReaderConfigType. Init refills a type's live list
 * from INITIAL_READER_STEPS, drops steps that need a newer firmware build than the reader has, and
 * binds the reader to each step it keeps. In a normal run, Run first asks each eligible step for
 * its hex payload and filters the set against the server check response. It then makes sure a
 * reboot comes last, opens a USB, simulator or Bluetooth configuration link, and writes the
 * payloads in order until a cancellation, a badge-erase reply or a step that forbids going on.
 * Several static fields are shared across every reader and call, among them the deferred
 * one-command hooks, the allocated Wi-Fi MAC and the live script lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Cyteno.Core.Services;
using Console = System.Console;
using AccessControl;
using com.cyrodor.Access.Models.BLE;
using com.cyrodor.wallet.authV2.Utils;
using Messages;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    public static partial class ReaderConfigScript
    {
        /// <summary>
        /// Step labels are translated once, when the type is first initialised. Later language
        /// changes do not update them.
        /// </summary>
        private static readonly ReaderConfigStep resetStock = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_RESET_STOCK), ConfigState.ResetStock, Names: "FF2A000000"
                    , validateReader: checkBeforeRun
            );

        /// <summary>
        /// Built without a Names argument, so its payload comes from ResetWifi. On a successful
        /// write, checkAfterResetWifi clears the cached Wi-Fi one-command sections. Its predicate
        /// shouldResetWifi passes for a Wi-Fi reader being reset, or for one with EnableWifiConfig
        /// off and a WifiType set. For example, WifiType 0 passes and WifiType -1 does not. The
        /// step sits just before saving in the full scripts and comes first in the ResetStock
        /// script.
        /// </summary>
        private static readonly ReaderConfigStep resetWifi = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_RESET_WIFI), ConfigState.ResetWifi, dataRetriever: ResetWifi
                    , validateReader: checkBeforeRunWithData
                    , doAfterWrite: checkAfterResetWifi
                    , doAfterCheckData: shouldResetWifi
            );

        /// <summary>
        /// checkBeforeRunWithData validates the hex UUID from GetUUIDData, so an empty result skips
        /// the step. The UUID tag maps to the Uuid property in ONE_COMMAND_MAPPING, which decides
        /// where this payload lands in the combined one-command data.
        /// </summary>
        private static readonly ReaderConfigStep writeUUID = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_UUID), ConfigState.WriteUUID, Names: "FF4E000016", dataRetriever: GetUUIDData
                , validateReader: checkBeforeRunWithData
            )
            { ConfigurationTag = CONFIGURATION_TAG.UUID };

        /// <summary>
        /// GetSerialData can generate a new serial through the card system, and it clears the
        /// reader's auth token when the serial changes. Building this payload therefore changes the
        /// reader before anything is written. In every script that has both steps, this step comes
        /// before writeAuthenToken.
        /// </summary>
        private static readonly ReaderConfigStep writeSerial = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_SERIAL), ConfigState.WriteSerial, Names: "FF21560008", dataRetriever: GetSerialData
                    , validateReader: checkBeforeRunWithData
            );

        /// <summary>
        /// The payload is parsed from the serial. In new-reader scripts, writeSerial comes earlier
        /// in the list, and on new one-command readers GetBeaconData fetches the serial itself. The
        /// old-reader scripts have no writeSerial, so there the serial already stored on the reader
        /// is used.
        /// </summary>
        private static readonly ReaderConfigStep writeBeacon = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_BEACON), ConfigState.WriteBeacon, Names: "FF22560008"
                        , dataRetriever: GetBeaconData
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.BEACON_DATA }
            ;

        /// <summary>
        /// The transport key comes from ReaderManagerHelper and GetTransportKeyData prefixes it
        /// with its length. The old-reader scripts and OneCommandOldReader do not list this step.
        /// </summary>
        private static readonly ReaderConfigStep writeTransportKey = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_TRANSPORT_KEY), ConfigState.WriteTransportKey, Names: "FF260000", dataRetriever: GetTransportKeyData
                        , validateReader: checkBeforeRunWithData
           );
        /// <summary>
        /// When the reader holds 0, the provider falls back to the building system's activation
        /// distance. The 2-byte result is mapped to activationRange for the combined command.
        /// </summary>
        private static readonly ReaderConfigStep writeActivationDistance = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_ACTIVATION_DISTANCE), ConfigState.WriteActivationDistance, Names: "FF3B000002", dataRetriever: GetActivationDistanceData
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.ACTIVATION_RANGE }
            ;

        /// <summary>
        /// This is the only step whose after-write hook reacts to NOT_SUPPORT.
        /// checkAfterRunAntiPassBack then stores a marker value on the reader, and
        /// GetAntiPassBackData re-encodes that value on a later run.
        /// </summary>
        private static readonly ReaderConfigStep writeAntiPassBack = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_ANTI_PASS_BACK), ConfigState.WriteAntiPassBack, Names: "FF4C000002", dataRetriever: GetAntiPassBackData
                        , validateReader: checkBeforeRunWithData
                        , doAfterWrite: checkAfterRunAntiPassBack
                    )
                { ConfigurationTag = CONFIGURATION_TAG.ANTI_PASSBACK }
            ;

        /// <summary>
        /// isNotEnterUniversal is the exact negation of configUniversal's isEnterUniversal, so for
        /// any reader exactly one of the two predicates passes.
        /// </summary>
        private static readonly ReaderConfigStep writeName = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_NAME), ConfigState.WriteName, Names: "FF300000", dataRetriever: GetNameData
                    , validateReader: checkBeforeRunWithData
                    , doAfterCheckData: isNotEnterUniversal
            )
            { ConfigurationTag = CONFIGURATION_TAG.DOOR_NAME };

        /// <summary>
        /// It shares isDecalReader with writeMifareSectors. The payload is HexConverter's encoding
        /// of LeashingEnable.
        /// </summary>
        private static readonly ReaderConfigStep writeLeashingEnable = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_LEASHING_ENABLE), ConfigState.WriteLeashingEnable, Names: "FF4B000001", dataRetriever: GetLeashingEnableData
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isDecalReader
                    )
                { ConfigurationTag = CONFIGURATION_TAG.ENABLE_LEASHING }
            ;

        /// <summary>
        /// This is the only step filtered by isUsbReader. The payload is HexConverter's encoding of
        /// TapInOutDistance, mapped to rssiTapLevel.
        /// </summary>
        private static readonly ReaderConfigStep writeTapInOutDistance = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_TAP_IN_OUT_DISTANCE), ConfigState.WriteTapInOutDistance, Names: "FF3D000000", dataRetriever: GetTapInOutDistanceData
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isUsbReader
                    )
                { ConfigurationTag = CONFIGURATION_TAG.RSSI_TAP_LEVEL }
            ;

        /// <summary>
        /// This is the only step built with an empty label. It appears only in the four AutoDis
        /// script variants, right after writeName or writeMifareSectors and before the Wi-Fi steps.
        /// </summary>
        private static readonly ReaderConfigStep autoDisconnect = new ReaderConfigStep(string.Empty, ConfigState.AutoDisconnect, Names: "FF38000001", dataRetriever: GetAutoDisconnectData
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.RSSI_CONF }
            ;

        /// <summary>
        /// It has an empty Names value, a null data provider and checkBeforeRun as its validator,
        /// so its only condition is that the previous step allows going on. Each full configuration
        /// script and SendCLICommandAndReboot place it just before the reboot steps.
        /// </summary>
        private static readonly ReaderConfigStep saving = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.ADMIN_INSTALLER_SAVING), ConfigState.Saving, Names: string.Empty, dataRetriever: null
                    , validateReader: checkBeforeRun
                    , doAfterCheckData: null
            );

        /// <summary>
        /// Nearly every script shares this one object. Run also appends it when a script does not
        /// end in Reboot, which happens for SendCLICommand and SendLocateByCLICommand. Because of
        /// this sharing, each Init call rebinds its ReaderConfig to the reader being configured.
        /// </summary>
        private static readonly ReaderConfigStep reboot = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_REBOOT), ConfigState.Reboot, Names: "FF250000081111222233334444", dataRetriever: null
                        , validateReader: checkBeforeRun
            );

        /// <summary>
        /// GetMacForExtenderData returns ExtenderReaderData as stored, with no conversion. The
        /// isExtender predicate limits the step to extender readers.
        /// </summary>
        private static readonly ReaderConfigStep writeMacForExtender = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_MAC_FOR_EXTENDER), ConfigState.WriteMacForExtender, Names: "FF51000000", dataRetriever: GetMacForExtenderData
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isExtender
                    )
                { ConfigurationTag = CONFIGURATION_TAG.EX_MAC_LIST }
            ;


        /// <summary>
        /// The step is filtered by isRelayReader. On a direct write, setKeypadConfigResult updates
        /// the emergency keypad flags. In a one-command build, buildOneCommandData queues that same
        /// hook instead, and it runs only if the combined write succeeds.
        /// </summary>
        private static readonly ReaderConfigStep writeKeypadConfig = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_KEYPAD_CONFIG), ConfigState.WriteKeypadConfig, Names: "FF540000", dataRetriever: GetKeypadConfigData
                    , validateReader: checkBeforeRunWithData
                    , doAfterWrite: setKeypadConfigResult
                    , doAfterCheckData: isRelayReader
            )
            { ConfigurationTag = CONFIGURATION_TAG.KEYPAD_INFO };
        /// <summary>
        /// checkBeforeRunMifareSectors ignores the payload and relies on MifareSectorsToRead, so a
        /// reader holding -1 skips the step even when it has a payload.
        /// </summary>
        private static readonly ReaderConfigStep writeMifareSectors = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_MIFARE_SECTORS), ConfigState.WriteMifareSectors, Names: "FF57000001", dataRetriever: GetMifareSectorsData
                        , validateReader: checkBeforeRunMifareSectors
                        , doAfterCheckData: isDecalReader, applyState: 151
                    )
                { ConfigurationTag = CONFIGURATION_TAG.MIFARE_READ_BLOCK_COUNT }
            ;

        /// <summary>
        /// Only the NewReader and OldReader scripts list this step. Every AutoDis and TxPower
        /// variant leaves it out.
        /// </summary>
        private static readonly ReaderConfigStep writePushToOpen = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_PUSH_TO_OPEN), ConfigState.WritePushToOpen, Names: "FF58000001", dataRetriever: GetPushToOpen
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.PUSH_TO_OPEN }
            ;

        /// <summary>
        /// RelayAntennaState is cast to uint and sent as a hex string. The DEV_CONF tag maps to
        /// devConf in the one-command payload.
        /// </summary>
        private static readonly ReaderConfigStep writeRelayAntenna = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_RELAY_ANTENNA), ConfigState.WriteRelayAntenna, Names: "FF31000004", dataRetriever: GetRelayAntenna
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isRelayOrInlineReader
                    )
                { ConfigurationTag = CONFIGURATION_TAG.DEV_CONF }
            ;

        /// <summary>
        /// Unlike its neighbours, it validates with plain checkBeforeRun, so an empty leashing UUID
        /// payload does not skip it on that ground. checkAfterRunLeasingUUID is hooked to run after
        /// the write.
        /// </summary>
        private static readonly ReaderConfigStep writeLeashingUUID = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_LEASHING_UUID), ConfigState.WriteLeashingUUID, Names: "FF5D0000", dataRetriever: GetLeashingUUIDData
                        , validateReader: checkBeforeRun
                        , doAfterWrite: checkAfterRunLeasingUUID
                    )
                { ConfigurationTag = CONFIGURATION_TAG.UUID_LIST }
            ;

        /// <summary>
        /// Names is passed positionally here. Like the other Wi-Fi API steps, it needs
        /// checkBeforeRunWifiConfig, meaning a non-empty payload and EnableWifiConfig, plus the
        /// isWifiEnable predicate.
        /// </summary>
        private static readonly ReaderConfigStep writeServerHost = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_SERVER_HOST), ConfigState.WriteServerHost, "FF6000", dataRetriever: GetServerHost
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isWifiEnable
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_SERVER_HOST }
            ;

        /// <summary>
        /// It shares its Names value with writeWifiSecMode, writeWifiPassword and
        /// writeEnterprisePassSepar. writeReaderData's password flag compares Names, so it gives
        /// the same answer for all four steps.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiName = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_NAME), ConfigState.WriteWifiName, Names: "FF5900", dataRetriever: GetWifiName
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isWifiEnable
            )
            { ConfigurationTag = CONFIGURATION_TAG.WIFI_NAME };

        /// <summary>
        /// GetWifiSecMode returns an empty string for a negative WifiType, and the Wi-Fi config
        /// validator then skips the step.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiSecMode = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_SEC_MODE), ConfigState.WriteWifiSecMode, Names: "FF5900", dataRetriever: GetWifiSecMode
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isWifiEnable
            )
            { ConfigurationTag = CONFIGURATION_TAG.WIFI_SEC_MODE };

        /// <summary>
        /// It uses isWifiPasswordEnable instead of isWifiEnable, which lets positive WifiType
        /// values through. GetWifiPassword, however, returns data only for WifiType 0 with a
        /// non-empty password, so any other type ends with empty data.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiPassword = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_PASSWORD), ConfigState.WriteWifiPassword, Names: "FF5900", dataRetriever: GetWifiPassword
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isWifiPasswordEnable
            );

        /// <summary>
        /// The payload comes from GetAuthenToken. doGetSerialData clears AuthenToken whenever the
        /// serial changes, and writeSerial runs before this step in every script that has both.
        /// </summary>
        private static readonly ReaderConfigStep writeAuthenToken = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_AUTHEN_TOKEN), ConfigState.WriteAuthenToken, "FF6100", dataRetriever: GetAuthenToken
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isWifiEnable
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_AUTHEN_TOKEN }
            ;

        /// <summary>
        /// One-command Wi-Fi readers get the raw string and others a length-prefixed one. The tag
        /// maps to apiConfig.pollingApi in WIFI_COMMAND_MAPPING.
        /// </summary>
        private static readonly ReaderConfigStep writePollingApi = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_POLLING_API), ConfigState.WritePollingApi, "FF6200", dataRetriever: GetPollingApi
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isWifiEnable
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_POLLING_API }
            ;

        /// <summary>
        /// Only the low byte of the interval is sent. A zero interval falls back to the building
        /// system's value, as GetPollingInterval shows.
        /// </summary>
        private static readonly ReaderConfigStep writePollingInterval = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_POLLING_INTERVAL), ConfigState.WritePollingInterval, "FF6300", dataRetriever: GetPollingInterval
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isWifiEnable
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_POLLING_INTERVAL }
            ;

        /// <summary>
        /// It validates with checkBeforeRunWithData, not the Wi-Fi validator, so it does not depend
        /// on EnableWifiConfig. GetConfigTime also stamps LastConfigTime on the reader while it
        /// builds the payload.
        /// </summary>
        private static readonly ReaderConfigStep writeConfigTime = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_CONFIG_TIME), ConfigState.WriteConfigTime, Names: "FF6400", dataRetriever: GetConfigTime
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.CONFIG_DATETIME }
            ;

        /// <summary>
        /// The payload comes from GetServerCertKey. Unlike the other Wi-Fi API steps, this one is
        /// given no ConfigurationTag.
        /// </summary>
        private static readonly ReaderConfigStep writeCert = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_CERT_KEY), ConfigState.WriteCert, "FF6500", dataRetriever: GetServerCertKey
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isWifiEnable
            );
        /// <summary>
        /// The payload is a 2-byte little-endian range from GetJitterFilterRange, mapped to
        /// jitterFilterRange.
        /// </summary>
        private static readonly ReaderConfigStep writeJitterFilterRange = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_JITTER_FILLTER_RANGE), ConfigState.WriteJitterFilterRange, Names: "FF67000002", dataRetriever: GetJitterFilterRange
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.JITTER_FILTER_RANGE }
            ;

        /// <summary>
        /// Only one byte of the sample count is sent. It is mapped to rssiSamplesForJitter.
        /// </summary>
        private static readonly ReaderConfigStep writeJitterFilterSample = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_JITTER_FILLTER_SAMPLE), ConfigState.WriteJitterFilterSample, Names: "FF66000001", dataRetriever: GetJitterFilterSample
                        , validateReader: checkBeforeRunWithData
                    )
                { ConfigurationTag = CONFIGURATION_TAG.RSSI_SAMPLES_FOR_JITTER }
            ;

        /// <summary>
        /// The root certificate shares isSupportWifiEnterprise with the enterprise mode, username
        /// and password steps. The client certificate and key steps below also exclude enterprise
        /// mode 2.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiRootCert = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_ROOT_CERT), ConfigState.WriteWifiRootCert, Names: string.Empty, dataRetriever: GetWifiRootCert
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isSupportWifiEnterprise
            );
        /// <summary>
        /// The client certificate data goes through GetEnterpriseWifiCert. isWifiEnterpriseNonAuto
        /// gates the step.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiClientCert = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_CLIENT_CERT), ConfigState.WriteWifiClientCert, Names: string.Empty, dataRetriever: GetWifiClientCert
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isWifiEnterpriseNonAuto
            );
        /// <summary>
        /// The gating is the same as for writeWifiClientCert. The payload is the client key run
        /// through GetEnterpriseWifiCert.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiClientKey = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_CLIENT_KEY), ConfigState.WriteWifiClientKey, Names: string.Empty, dataRetriever: GetWifiClientKey
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isWifiEnterpriseNonAuto
            );

        /// <summary>
        /// This step sets apduCmd instead of a ConfigurationTag. GetWifiMacAddress stores the
        /// allocated address in allocateWifiMACAddress, and checkAfterWriteWifiMACAddress copies
        /// that field to the reader on success. The provider must therefore run before the hook for
        /// the same reader, with no other allocation in between.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiMacAddress = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_MAC_ADDRESS), ConfigState.WriteWifiMacAddress, Names: string.Empty, dataRetriever: GetWifiMacAddress
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterWrite: checkAfterWriteWifiMACAddress
                    , doAfterCheckData: isWifiEnable
            )
            { apduCmd = ApduCmd.InstallerSetWifiConfigMac };

        /// <summary>
        /// The payload is HidRModuleOutput, the same value that isSupportOSDP compares with 3.
        /// </summary>
        private static readonly ReaderConfigStep writeHidRModuleOutput = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_HID_R_MODULE_OUTPUT), ConfigState.WriteHidRModuleOutput, Names: "FF6E000000", dataRetriever: GetModuleOutput
                    , validateReader: checkBeforeRunWithData
                    , doAfterCheckData: isHidRModule
            )
            { ConfigurationTag = CONFIGURATION_TAG.RMODULE_OUTPUT };

        /// <summary>
        /// The payload is the length-prefixed protobuf of OsdpConfiguration. isSupportOSDP filters
        /// the step and also returns false for a null reader.
        /// </summary>
        private static readonly ReaderConfigStep writeOSDPConfig = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_OSDP_CONFIG), ConfigState.WriteOSDP, Names: "FF7000", dataRetriever: GetOSDPConfig
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isSupportOSDP
                    )
                { ConfigurationTag = CONFIGURATION_TAG.OSDP }
            ;

        /// <summary>
        /// Both wallet steps send reader strings unchanged, and isVirtualWalletSupport gates them.
        /// Only the four IoT scripts list them, with the encryption key step before the data step.
        /// </summary>
        private static readonly ReaderConfigStep writeWalletData = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WALLET_DATA), ConfigState.WriteWalletData, Names: string.Empty, dataRetriever: GetWalletData
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isVirtualWalletSupport
            );

        /// <summary>
        /// GetWalletEncryptionKey returns NfcEncryptionKey as stored. A null value drops the step
        /// in Run, and an empty one fails checkBeforeRunWithData.
        /// </summary>
        private static readonly ReaderConfigStep writeWalletEncryptionKey = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WALLET_ENCRYPTION_KEY), ConfigState.WriteWalletEncryptionKey, Names: string.Empty, dataRetriever: GetWalletEncryptionKey
                        , validateReader: checkBeforeRunWithData
                        , doAfterCheckData: isVirtualWalletSupport
            );

        //=====  end of wifi configuration

        //============= begin wifi config from web portal =================
        private static readonly ReaderConfigStep wifiReboot = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WIFI_REBOOT), ConfigState.WifiReboot, Names: string.Empty, dataRetriever: WifiReboot
                     , validateReader: checkBeforeRunWifiConfig
                     , doAfterCheckData: isSupportWifi
        );

        /// <summary>
        /// It has the same label, state and provider as wifiReboot, but checkBeforeRunWithData
        /// validates it, so it does not need EnableWifiConfig. Only the ResetStock script uses it.
        /// </summary>
        private static readonly ReaderConfigStep wifiRebootForReset = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WIFI_REBOOT), ConfigState.WifiReboot, Names: string.Empty, dataRetriever: WifiReboot
                    , validateReader: checkBeforeRunWithData
                    , doAfterCheckData: isSupportWifi
        );
        /// <summary>
        /// isEnableConfigAntenna gates this step. It needs EnableWifiConfig and an inline reader
        /// but, unlike the other Wi-Fi predicates, not IsSupportWifi. The step sets both apduCmd
        /// and a ConfigurationTag.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiAntennaMode = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_ANTENNA_MODE), ConfigState.WriteWifiAntennaMode, Names: string.Empty, dataRetriever: GetWifiAntennaMode
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isEnableConfigAntenna
            )
            { apduCmd = ApduCmd.InstallerSetWifiAntenna, ConfigurationTag = CONFIGURATION_TAG.WIFI_ANTENNA_MODE }
            ;

        /// <summary>
        /// isSupportBitTransform drops the step when InLineIotModuleOutput contains 4. The payload
        /// is a single byte, 1 or 0, taken from EnableBitTransform.
        /// </summary>
        private static readonly ReaderConfigStep writeBitTransform = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_BIT_TRANSFORM), ConfigState.WriteBitTransform, Names: string.Empty, dataRetriever: GetBitTransform
                    , validateReader: checkBeforeRunWithData
                    , doAfterCheckData: isSupportBitTransform
            )
            { ConfigurationTag = CONFIGURATION_TAG.BIT_TRANSFORMATION }
            ;

        /// <summary>
        /// checkBeforeRunOutputConfig validates this step. BuildSensorOutputData builds the
        /// payload, which is mapped to sensorOutputBitmask.
        /// </summary>
        private static readonly ReaderConfigStep writeSensorOutputConfig = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_F2F_CONFIG), ConfigState.WriteSensorOutput, string.Empty, dataRetriever: BuildSensorOutputData
                    , validateReader: checkBeforeRunOutputConfig
            )
            { ConfigurationTag = CONFIGURATION_TAG.SENSOR_OUTPUT };

        /// <summary>
        /// The validator tests IsSupportBeaconWakeup before it looks at the previous result or the
        /// payload. The payload is four bytes with only the first one set.
        /// </summary>
        private static readonly ReaderConfigStep writeBeaconWakeup = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_BEACON_WAKE_UP), ConfigState.WriteBeaconWakeup, Names: string.Empty, dataRetriever: GetBeaconWakeupData
                    , validateReader: checkBeforeRunBeaconWakeup
            )
            { ConfigurationTag = CONFIGURATION_TAG.WAKE_UP_BEACON_ENABLED };
        //============= OneCommand ===================

        private static readonly ReaderConfigStep OneCommandConfig = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_CONFIG), ConfigState.WriteOneCommand, string.Empty, BuildOnceSubmitData
                    , validateReader: checkBeforeRunWithData
                    , doAfterWrite: checkAfterRunOneCommand
            );

        /// <summary>
        /// It has a readable Names value and no data provider. isSupportVas limits it to Gen3/Gen4
        /// readers, and a G3/G4 R-module must also report VAS support.
        /// </summary>
        private static readonly ReaderConfigStep writeVasKey = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_VAS_CONFIG), ConfigState.WriteVasKey, "write_apple_vas"
                    , validateReader: checkBeforeRun
                    , doAfterCheckData: isSupportVas
            );

        /// <summary>
        /// This step has the same shape as writeVasKey, gated by isSensorG3OrG4.
        /// </summary>
        private static readonly ReaderConfigStep writeDesfireKey = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_DESFIRE_CONFIG), ConfigState.WriteDesfireKey, "write_desfire"
                    , validateReader: checkBeforeRun
                    , doAfterCheckData: isSensorG3OrG4
            );
        /// <summary>
        /// BuildSAMData throws for a Gen3/Gen4 reader whose SAM auth session is 0. The throw
        /// happens while Run gathers payloads, before anything is written, so Run returns null for
        /// the whole script.
        /// </summary>
        private static readonly ReaderConfigStep writeSAMKey = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_SAM_KEY), ConfigState.WriteSamKey, Names: string.Empty, dataRetriever: BuildSAMData
                    , validateReader: checkBeforeRun
            );
        /// <summary>
        /// After a successful write, checkAfterRunWifiOneCommand copies the static
        /// wifiOneConfigData onto the reader.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiOneCommand = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_WIFI_CONFIG), ConfigState.WriteWifiOneCommand, string.Empty, dataRetriever: BuildWifiOneSubmitData
                    , validateReader: checkBeforeRunWithData
                    , doAfterWrite: checkAfterRunWifiOneCommand
            );
        /// <summary>
        /// checkBeforeRunWithWifiProfile requires the reader's WifiOneConfigData, and isWifiProfile
        /// requires a non-zero WifiProfileID.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiProfileCommand = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_WIFI_PROFILE), ConfigState.WriteWifiProfile, "write_wifi_profile"
                    , validateReader: checkBeforeRunWithWifiProfile
                    , doAfterCheckData: isWifiProfile
            );
        //=============  OneCommand ===================

        private static readonly ReaderConfigStep updateOSDPInfo = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.UPDATE_OSDP), ConfigState.UpdateOSDPInfo, null, GetUpdateOSDPCommand
                        , validateReader: checkBeforeRun
            );

        /// <summary>
        /// GetSetOSDPCommand builds the same command bytes as updateOSDPInfo. The step is gated by
        /// the scbkConfigured flag of the reader's OSDP configuration.
        /// </summary>
        private static readonly ReaderConfigStep setOSDP = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.SENSOR_OSDP_PAGE_SECURE_CONFIG_OPTION), ConfigState.SetOSDP, null, GetSetOSDPCommand
                        , validateReader: checkBeforeRun
                        , doAfterCheckData: isNeedSetOSDPSecureChannel
            )
            ;

        /// <summary>
        /// GetCustomOSDPCommand always returns null, so Run drops this step and the CustomOSDP
        /// script writes only its reboot.
        /// </summary>
        private static readonly ReaderConfigStep customOSDP = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CUSTOM_OSDP), ConfigState.CustomOSDP, null, GetCustomOSDPCommand
                        , validateReader: checkBeforeRun
            );

        /// <summary>
        /// The restart command is a fixed byte sequence. isHidRModule limits the step to R-module
        /// readers.
        /// </summary>
        private static readonly ReaderConfigStep restartHIDReader = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.SENSOR_SERVICE_POWER_CYCLE_SENSOR), ConfigState.RestartHidReader, null, GetRestartHidReaderCommand
                        , validateReader: checkBeforeRun
                        , doAfterCheckData: isHidRModule
            );

        /// <summary>
        /// This step is built positionally, with checkBeforeRun as its validator. writeReaderData
        /// reports its result as SUCCESS whatever the reply is.
        /// </summary>
        private static readonly ReaderConfigStep sendCLICommand = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.SEND_CLI_COMMAND), ConfigState.SendCLICommand, null, GetCLICommand, checkBeforeRun
            );

        /// <summary>
        /// It has the same state and provider as sendCLICommand but a different label. Only the
        /// SendLocateByCLICommand script uses it.
        /// </summary>
        private static readonly ReaderConfigStep sendLocateByCLICommand = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.SEND_LOCATE_COMMAND), ConfigState.SendCLICommand, null, GetCLICommand, checkBeforeRun
            );

        /// <summary>
        /// GetPowerCycleRModuleCommand returns an empty string, which Run keeps because it drops
        /// only null payloads.
        /// </summary>
        private static readonly ReaderConfigStep powerCycleRModule = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.POWER_CYCLE_R_MODULE), ConfigState.PowerCycleRModule, null
                        , dataRetriever: GetPowerCycleRModuleCommand
                        , validateReader: checkBeforeRun
                        , doAfterCheckData: isHidRModule
            );

        /// <summary>
        /// Built with buildDataFunc set to null and a readable Names value. The UpdateLEDInfo
        /// script follows it with reboot.
        /// </summary>
        private static readonly ReaderConfigStep updateLedInfo = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.UPDATING_LED), ConfigState.UpdateLED, "control_led", buildDataFunc: null, checkBeforeRun
            );

        /// <summary>
        /// This is the first step of every new-reader and IoT script. The old-reader scripts and
        /// OneCommandOldReader do not list it.
        /// </summary>
        private static readonly ReaderConfigStep configUniversal = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_UNIVERSAL), ConfigState.ConfigUniversal, null, EnterUniversalCommand
                        , validateReader: checkBeforeRun
                        , doAfterCheckData: isEnterUniversal
            );

        /// <summary>
        /// One-command Wi-Fi readers with WifiType 1 get the mode as protobuf bytes. Any other
        /// reader produces an empty string, and the step is skipped.
        /// </summary>
        private static readonly ReaderConfigStep writeEnterpriseMode = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_ENTERPRISE_MODE), ConfigState.WriteWifiEnterpriseMode, Names: string.Empty, dataRetriever: GetEnterpriseWifiMode
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isSupportWifiEnterprise
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_ENTERPRISE_MODE }
            ;

        /// <summary>
        /// Data is produced only for enterprise mode 2 with a non-empty username on a one-command
        /// Wi-Fi reader.
        /// </summary>
        private static readonly ReaderConfigStep writeEnterpriseUsername = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_ENTERPRISE_USERNAME), ConfigState.WriteWifiEnterpriseUserName, Names: string.Empty, dataRetriever: GetEnterpriseWifiUsername
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isSupportWifiEnterprise
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_ENTERPRISE_USER_NAME }
            ;

        /// <summary>
        /// The conditions are the same as for the username step, but with EnterpriseWifiPassword.
        /// </summary>
        private static readonly ReaderConfigStep writeEnterprisePassword = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_ENTERPRISE_PASSWORD), ConfigState.WriteWifiEnterprisePassword, Names: string.Empty, dataRetriever: GetEnterpriseWifiPassword
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isSupportWifiEnterprise
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_ENTERPRISE_PASSWORD }
            ;

        /// <summary>
        /// It reuses the enterprise password label but has no tag. GetEnterpriseWifiPassSepar
        /// always length-prefixes the password, whatever the one-command support.
        /// </summary>
        private static readonly ReaderConfigStep writeEnterprisePassSepar = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_ENTERPRISE_PASSWORD), ConfigState.WriteWifiEnterprisePassSepar, Names: "FF5900", dataRetriever: GetEnterpriseWifiPassSepar
                    , validateReader: checkBeforeRunWifiConfig
                    , doAfterCheckData: isSupportWifiEnterprise
            );

        /// <summary>
        /// isNonWifiProfile gates this step, and only one-command Wi-Fi readers produce data for
        /// it.
        /// </summary>
        private static readonly ReaderConfigStep writeWifiPreferBand = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_WIFI_BAND), ConfigState.WriteWifiPerferBand, Names: string.Empty, dataRetriever: GetWifiPreferBand
                        , validateReader: checkBeforeRunWifiConfig
                        , doAfterCheckData: isNonWifiProfile
                    )
                { ConfigurationTag = CONFIGURATION_TAG.WIFI_PREFER_BAND }
            ;

        /// <summary>
        /// This is the only step given a dataListRetriever. GetSecondMediaHost returns a list of
        /// length-prefixed host payloads rather than one string.
        /// </summary>
        private static readonly ReaderConfigStep writeSecondMediaHost = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_SECOND_MEDIA_HOST), ConfigState.WriteSecondMediaHost, Names: string.Empty, dataListRetriever: GetSecondMediaHost
                    , validateReader: checkBeforeRunWithData
                    , doAfterCheckData: isConfigSecondMediaHost
            );

        /// <summary>
        /// Like writeVasKey, it has a readable Names value and no provider. isEcoBadgeSupport gates
        /// it, and only the IoT scripts list it.
        /// </summary>
        private static readonly ReaderConfigStep writeEcoBadge = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.CONFIG_WRITE_ECO_BADGE), ConfigState.WriteEcoBadge, "write_eco_badge"
                    , validateReader: checkBeforeRun
                    , doAfterCheckData: isEcoBadgeSupport
            );
        /// <summary>
        /// Its only condition is checkBeforeRun, and each full configuration script lists it.
        /// </summary>
        private static readonly ReaderConfigStep writeSamKeyApdu = new ReaderConfigStep(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.WRITE_SAM_KEY_APDU), ConfigState.WriteSamKeyApdu, "write_sam_key_apdu"
                    , validateReader: checkBeforeRun
            );

        /// <summary>
        /// This list is shared static state. It holds the after-write actions deferred until the
        /// one-command write completes.
        /// </summary>
        private static List<Action<Reader, BLEOutputParams>> oneCommandAfterConfigActions = new List<Action<Reader, BLEOutputParams>>();

        /// <summary>
        /// checkAfterRunWifiOneCommand assigns this value to the reader after a successful Wi-Fi
        /// one-command write. It is static, so one value serves every reader.
        /// </summary>
        private static WifiAppConfig wifiOneConfigData = null;

        /// <summary>
        /// Config step for each ReaderConfigType
        /// </summary>
        private static readonly IDictionary<ReaderConfigType, IList<ReaderConfigStep>> CONFIG_READER_STEPS =
            new Dictionary<ReaderConfigType, IList<ReaderConfigStep>>
            {
                {
                    ReaderConfigType.NewReader, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeSerial,
                        writeRelayAntenna,
                        writeBeacon,
                        writeTransportKey,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        writePushToOpen,
                        writeName,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.NewReaderAutoDis, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeSerial,
                        writeRelayAntenna,
                        writeBeacon,
                        writeTransportKey,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        writeName,
                        autoDisconnect,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.NewReaderTxPower, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeSerial,
                        writeRelayAntenna,
                        writeBeacon,
                        writeTransportKey,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.NewReaderTxPowerAutoDis, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeSerial,
                        writeRelayAntenna,
                        writeBeacon,
                        writeTransportKey,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        autoDisconnect,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OldReader, new List<ReaderConfigStep>
                    {
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeRelayAntenna,
                        writeBeacon,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        writePushToOpen,
                        writeName,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OldReaderAutoDis, new List<ReaderConfigStep>
                    {
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeRelayAntenna,
                        writeBeacon,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        writeName,
                        autoDisconnect,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OldReaderTxPower, new List<ReaderConfigStep>
                    {
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeRelayAntenna,
                        writeBeacon,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OldReaderTxPowerAutoDis, new List<ReaderConfigStep>
                    {
                        writeBeaconWakeup,
                        writeSensorOutputConfig,
                        writeUUID,
                        writeLeashingUUID,
                        writeRelayAntenna,
                        writeBeacon,
                        writeActivationDistance,
                        writeJitterFilterRange,
                        writeJitterFilterSample,
                        writeOSDPConfig,
                        writeAntiPassBack,
                        writeLeashingEnable,
                        writeTapInOutDistance,
                        writeMacForExtender,
                        writeKeypadConfig,
                        writeMifareSectors,
                        autoDisconnect,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeHidRModuleOutput,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writeCert,
						writePollingInterval,
						writeSamKeyApdu,
                        writeConfigTime,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.ResetStock, new List<ReaderConfigStep>
                    {
                        resetWifi,
                        resetStock,
                        wifiRebootForReset,
                        reboot
                    }
                },
                {
                    ReaderConfigType.IotSensorUsbNewReader, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeName,
                        writeSerial,
                        writeTransportKey,
                        writeWalletEncryptionKey,
                        writeWalletData,
                        writeEcoBadge,
                        writeServerHost,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeAuthenToken,
                        writePollingApi,
                        writePollingInterval,
                        writeConfigTime,
                        writeCert,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeSamKeyApdu,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.IotSensorUsbOldReader, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeName,
                        writeSerial,
                        writeTransportKey,
                        writeWalletEncryptionKey,
                        writeWalletData,
                        writeEcoBadge,
                        writeServerHost,
                        writeWifiName,
                        writeWifiSecMode,
                        writeWifiPassword,
                        writeAuthenToken,
                        writePollingApi,
                        writePollingInterval,
                        writeConfigTime,
                        writeCert,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeWifiAntennaMode,
                        writeBitTransform,
                        writeSamKeyApdu,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },

                {
                    ReaderConfigType.OneCommandNewReader, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeSerial,
                        writeTransportKey,
                        OneCommandConfig,
                        writeWifiName,
                        writeWifiPreferBand,
                        writeWifiSecMode,
                        writeWifiAntennaMode,
                        writeEnterpriseMode,
                        writeEnterpriseUsername,
                        writeEnterprisePassword,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writePollingInterval,
                        writeEnterprisePassSepar,
                        writeWifiOneCommand,
                        writeWifiProfileCommand,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeCert,
                        writeVasKey,
                        writeDesfireKey,
                        writeSAMKey,
                        writeSecondMediaHost,
						writeSamKeyApdu,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OneCommandOldReader, new List<ReaderConfigStep>
                    {
                        writeSerial,
                        OneCommandConfig,
                        writeWifiName,
                        writeWifiPreferBand,
                        writeWifiSecMode,
                        writeWifiAntennaMode,
                        writeEnterpriseMode,
                        writeEnterpriseUsername,
                        writeEnterprisePassword,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writePollingInterval,
                        writeEnterprisePassSepar,
                        writeWifiOneCommand,
                        writeWifiProfileCommand,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeCert,
                        writeVasKey,
                        writeDesfireKey,
                        writeSAMKey,
                        writeSecondMediaHost,
						writeSamKeyApdu,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OneCommandIotNewSensor, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeSerial,
                        writeTransportKey,
                        OneCommandConfig,
                        writeWifiName,
                        writeWifiPreferBand,
                        writeWifiSecMode,
                        writeWifiAntennaMode,
                        writeEnterpriseMode,
                        writeEnterpriseUsername,
                        writeEnterprisePassword,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writePollingInterval,
                        writeEnterprisePassSepar,
                        writeWifiOneCommand,
                        writeWifiProfileCommand,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeCert,
                        writeWalletEncryptionKey,
                        writeWalletData,
                        writeEcoBadge,
                        writeVasKey,
                        writeDesfireKey,
                        writeSAMKey,
                        writeSecondMediaHost,
						writeSamKeyApdu,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                    ReaderConfigType.OneCommandIotOldSensor, new List<ReaderConfigStep>
                    {
                        configUniversal,
                        writeSerial,
                        writeTransportKey,
                        OneCommandConfig,
                        writeWifiName,
                        writeWifiPreferBand,
                        writeWifiSecMode,
                        writeWifiAntennaMode,
                        writeEnterpriseMode,
                        writeEnterpriseUsername,
                        writeEnterprisePassword,
                        writeServerHost,
                        writeAuthenToken,
                        writePollingApi,
                        writePollingInterval,
                        writeEnterprisePassSepar,
                        writeWifiOneCommand,
                        writeWifiProfileCommand,
                        writeWifiPassword,
                        writeWifiRootCert,
                        writeWifiClientCert,
                        writeWifiClientKey,
                        writeWifiMacAddress,
                        writeCert,
                        writeWalletEncryptionKey,
                        writeWalletData,
                        writeEcoBadge,
                        writeVasKey,
                        writeDesfireKey,
                        writeSAMKey,
                        writeSecondMediaHost,
						writeSamKeyApdu,
                        resetWifi,
                        saving,
                        wifiReboot,
                        reboot
                    }
                },
                {
                ReaderConfigType.UpdateOSDP, new List<ReaderConfigStep> { updateOSDPInfo, setOSDP, reboot}
                },
                {
                ReaderConfigType.RestartHidReader, new List<ReaderConfigStep> { restartHIDReader, reboot}
                },
                {
                ReaderConfigType.PowerCycleRModule, new List<ReaderConfigStep> { powerCycleRModule, reboot}
                },
                {
                ReaderConfigType.CustomOSDP, new List<ReaderConfigStep> { customOSDP, reboot}
                },
                {
                ReaderConfigType.UpdateLEDInfo, new List<ReaderConfigStep> { updateLedInfo, reboot}
                },
                {
                ReaderConfigType.Reboot, new List<ReaderConfigStep> { reboot }
                },
                {
                ReaderConfigType.SendCLICommand, new List<ReaderConfigStep> { sendCLICommand}
                },
                {
                ReaderConfigType.SendCLICommandAndReboot, new List<ReaderConfigStep> { sendCLICommand, saving, reboot}
                },
                {
                ReaderConfigType.SendLocateByCLICommand, new List<ReaderConfigStep> { sendLocateByCLICommand}
                }
            };

        /// <summary>
        /// Full step list for each ReaderConfigType, used to refill the live script before filtering.
        /// </summary>
        private static readonly IDictionary<ReaderConfigType, List<ReaderConfigStep>> INITIAL_READER_STEPS =
            CONFIG_READER_STEPS.ToDictionary(kv => kv.Key, kv => kv.Value.ToList());

        /// <summary>
        /// Maps each step-by-step reader type to the one-command type that replaces it. Types not
        /// listed have no migration.
        /// </summary>
        public static IDictionary<ReaderConfigType, ReaderConfigType> CONFIG_MIGRATION_MAPPING =
            new Dictionary<ReaderConfigType, ReaderConfigType>
            {
                {ReaderConfigType.NewReader, ReaderConfigType.OneCommandNewReader},
                {ReaderConfigType.NewReaderAutoDis, ReaderConfigType.OneCommandNewReader},
                {ReaderConfigType.NewReaderTxPower, ReaderConfigType.OneCommandNewReader},
                {ReaderConfigType.NewReaderTxPowerAutoDis, ReaderConfigType.OneCommandNewReader},
                {ReaderConfigType.OldReader, ReaderConfigType.OneCommandOldReader},
                {ReaderConfigType.OldReaderAutoDis, ReaderConfigType.OneCommandOldReader},
                {ReaderConfigType.OldReaderTxPower, ReaderConfigType.OneCommandOldReader},
                {ReaderConfigType.OldReaderTxPowerAutoDis, ReaderConfigType.OneCommandOldReader},
                {ReaderConfigType.IotSensorUsbNewReader, ReaderConfigType.OneCommandIotNewSensor},
                {ReaderConfigType.IotSensorUsbOldReader, ReaderConfigType.OneCommandIotOldSensor},
            };

        /// <summary>
        /// Shared between the MAC data provider and its after-write hook, and holds the address
        /// most recently allocated.
        /// </summary>
        private static string allocateWifiMACAddress = string.Empty;

        /// <summary>
        /// Maps a config tag to the section and property name it fills in the Wi-Fi one-command
        /// data.
        /// </summary>
        public static IDictionary<CONFIGURATION_TAG, ConfigTAG> WIFI_COMMAND_MAPPING =
            new Dictionary<CONFIGURATION_TAG, ConfigTAG>
            {
                {CONFIGURATION_TAG.WIFI_NAME, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "Ssid" } }},
                {CONFIGURATION_TAG.WIFI_SEC_MODE, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "Secmode" } }},
                {CONFIGURATION_TAG.WIFI_ANTENNA_MODE, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "Antenna" } }},
                {CONFIGURATION_TAG.WIFI_SERVER_HOST, new ConfigTAG { PropName = "apiConfig", Child = new ConfigTAG { PropName = "serverHost" } }},
                {CONFIGURATION_TAG.WIFI_AUTHEN_TOKEN, new ConfigTAG { PropName = "apiConfig", Child = new ConfigTAG { PropName = "apiToken" } }},
                {CONFIGURATION_TAG.WIFI_POLLING_API, new ConfigTAG { PropName = "apiConfig", Child = new ConfigTAG { PropName = "pollingApi" } }},
                {CONFIGURATION_TAG.WIFI_POLLING_INTERVAL, new ConfigTAG { PropName = "apiConfig", Child = new ConfigTAG { PropName = "pollingInterval" } }},
                {CONFIGURATION_TAG.WIFI_ENTERPRISE_MODE, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "wpa2EnterpriseMode" } }},
                {CONFIGURATION_TAG.WIFI_ENTERPRISE_USER_NAME, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "Username" } }},
                {CONFIGURATION_TAG.WIFI_ENTERPRISE_PASSWORD, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "Password" } }},
                {CONFIGURATION_TAG.WIFI_PREFER_BAND, new ConfigTAG { PropName = "wifiConfig", Child = new ConfigTAG { PropName = "preferWifiBand" } }},
            };

        /// <summary>
        /// Maps a config tag to its property in the one-command payload and in the sensor model.
        /// Tags left out here are never added to that payload.
        /// </summary>
        private static IList<ReaderConfigMapping> ONE_COMMAND_MAPPING = new List<ReaderConfigMapping>
        {
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.UUID, ConfigurationPropertyName = "Uuid", SensorPropertyName = "Advertisement" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.UUID_LIST, ConfigurationPropertyName = "uuidList", SensorPropertyName = "LeashingConfigs" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.DEV_CONF, ConfigurationPropertyName = "devConf", SensorPropertyName = "DevConfigurationBytes" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.BEACON_DATA, ConfigurationPropertyName = "beaconData" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.ACTIVATION_RANGE, ConfigurationPropertyName = "activationRange", SensorPropertyName = "ActivationDistance" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.JITTER_FILTER_RANGE, ConfigurationPropertyName = "jitterFilterRange", SensorPropertyName = "JitterFilterRange" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.RSSI_SAMPLES_FOR_JITTER, ConfigurationPropertyName = "rssiSamplesForJitter", SensorPropertyName = "JitterFilterSample" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.OSDP, ConfigurationPropertyName = "Osdp", SensorPropertyName = "OsdpConfiguration" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.ANTI_PASSBACK, ConfigurationPropertyName = "Antipassback", SensorPropertyName = "AntiPassBack" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.ENABLE_LEASHING, ConfigurationPropertyName = "enableLeashing", SensorPropertyName = "LeashingEnable" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.RSSI_TAP_LEVEL, ConfigurationPropertyName = "rssiTapLevel", SensorPropertyName = "TapInOutDistance" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.EX_MAC_LIST, ConfigurationPropertyName = "exMacList", SensorPropertyName = "ExtenderReaderData" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.KEYPAD_INFO, ConfigurationPropertyName = "keypadInfo" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.MIFARE_READ_BLOCK_COUNT, ConfigurationPropertyName = "mifareReadBlockCount", SensorPropertyName = "MifareSectorsToRead" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.PUSH_TO_OPEN, ConfigurationPropertyName = "pushToOpen", SensorPropertyName = "BLEPushToOpen" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.DOOR_NAME, ConfigurationPropertyName = "doorName", SensorPropertyName = "Name" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.RSSI_CONF, ConfigurationPropertyName = "rssiConf", SensorPropertyName = "AutoDisconnect" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.BIT_TRANSFORMATION, ConfigurationPropertyName = "bitTransformation", SensorPropertyName = "TransformationAlgorithms" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.RMODULE_OUTPUT, ConfigurationPropertyName = "sensorOutput", SensorPropertyName = "HidRModuleOutput" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.CONFIG_DATETIME, ConfigurationPropertyName = "configDateTime", SensorPropertyName = "LastConfigTime" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.SENSOR_OUTPUT, ConfigurationPropertyName = "sensorOutputBitmask", SensorPropertyName = "InLineIotModuleOutput" },
            new ReaderConfigMapping { ConfigurationTag = CONFIGURATION_TAG.WAKE_UP_BEACON_ENABLED, ConfigurationPropertyName = "wakeUpBeaconEnabled", SensorPropertyName = "UseBeaconWakeup" },
        };

        /// <summary>
        /// Retrieve a script for given parameter
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IList<ReaderConfigStep> GetScript(ReaderConfigType type)
        {
            // Returns the live list itself rather than a copy, so a change to it, like the ones
            // Init makes, is seen by every later GetScript, GetStep and Run call. An unknown type
            // throws KeyNotFoundException.
            return CONFIG_READER_STEPS[type];
        }

        public static ReaderConfigStep GetStep(ReaderConfigType type, ConfigState state)
        {
            // Returns the first step in the live list with the given state, or null. Init may have
            // removed a step, so it can be missing here while still present in
            // INITIAL_READER_STEPS.
            return CONFIG_READER_STEPS[type].Where(step => step.State == state).FirstOrDefault();
        }

        public static int GetStepCount(ReaderConfigType type)
        {
            // This counts only the steps that Run would also consider: those with a non-empty Name
            // whose reader accepts the step.
            var count = GetScript(type).Where(step => !string.IsNullOrEmpty(step.Name) && step.ReaderValidWithStep).Count();
            if (count <= 1)
            {
                // A count of 0 or 1 is reported as one higher, so the loading UI always has at
                // least one step to show.
                return count + 1;// Work around for UI show loading. Because we don't have total step for auto config.
            }
            // For example, a script with three eligible steps reports 3, and a script with one
            // reports 2.
            return count;
        }

        public static void Init(Reader reader, ReaderConfigType type)
        {
            // scripts is the live list inside CONFIG_READER_STEPS. INITIAL_READER_STEPS was copied
            // from those lists with ToList when the type was initialised, so clearing the live
            // list below leaves the full copy intact.
            var scripts = GetScript(type);
            // The loop walks a copy because steps are removed from the live list inside it. The
            // live list is first refilled from the full script, so removals made for an earlier
            // reader do not carry over.
            IList<ReaderConfigStep> readerConfigSteps = INITIAL_READER_STEPS[type].ToList();
            scripts.Clear();
            // After this loop the live list again holds every step of the type, in script order.
            foreach (var fullStep in readerConfigSteps)
            {
                scripts.Add(fullStep);
            }
            for (int i = 0, count = readerConfigSteps.Count; i < count; i++)
            {
                var step = readerConfigSteps[i];
                // A SupportVersion of -1 means the step has no version limit. A step is dropped
                // only when the reader reports a version and its Build is lower than the step
                // needs. With a null Version every step is kept.
                if (step.SupportVersion != -1 && reader.Version != null && step.SupportVersion > reader.Version.Build)
                {
                    scripts.Remove(step);
                }
                else
                {
                    // The index is looked up again because earlier removals shift the positions in
                    // the live list.
                    var indexStep = scripts.IndexOf(step);
                    // Step objects are shared between scripts, so this binding also changes what
                    // the step sees in every other script until another Init binds it again.
                    scripts[indexStep].ReaderConfig = reader;
                }
            }
        }

        public static async Task GetOneCommandData(ReaderConfigType type)
        {
            // Actions left over from an earlier build are cleared so they cannot run on this
            // reader.
            oneCommandAfterConfigActions?.Clear();
            // Runs the script in one-command build mode: no server check or step filtering takes
            // place, and only the last step of the script is processed.
            await Run(type, null, false, true);
        }

        private static ReaderConfigMapping getReaderConfigMapping(ReaderConfigStep step)
        {
            // A mapping is used only when the reader reports support for the step's tag. Tag value
            // 0 cannot match, because 0 is the not-found result.
            return ONE_COMMAND_MAPPING.Where(m =>
            {
                var containConfigTag = m.ConfigurationTag == step.ConfigurationTag;
                // Reads the tags reported by the reader that Init bound to the step, so the step
                // must have a ReaderConfig before this is called.
                var readerSupportConfigTag =
                    step.ReaderConfig.ConfigSupportTag.Tags.Where(t => t == (uint)step.ConfigurationTag).FirstOrDefault();

                return containConfigTag && readerSupportConfigTag != 0;
            }).FirstOrDefault();
        }

        private static void buildOneCommandData(ReaderConfigStep step, string stepData)
        {
            // A null mapping records nothing and queues no hook. For example, writeWifiName's
            // WIFI_NAME tag appears only in WIFI_COMMAND_MAPPING, so it gets null here.
            var mapping = getReaderConfigMapping(step);

            if (mapping != null)
            {
                if (step.DoAfterWrite != null)
                {
                    oneCommandAfterConfigActions?.Add(step.DoAfterWrite);
                }
                // The step's after-write action is queued so it runs only after the combined write
                // succeeds.
                step.ReaderConfig.OneConfigData.SetData(step.ReaderConfig, mapping.ConfigurationPropertyName, stepData);
            }
        }

        private static void buildWifiOneCommandData(ReaderConfigStep step, string stepData)
        {
            // Wi-Fi fields are set only when the reader already holds Wi-Fi one-command data and
            // the tag has a Wi-Fi mapping.
            if (step.ReaderConfig.WifiOneConfigData != null &&
                WIFI_COMMAND_MAPPING.TryGetValue(step.ConfigurationTag, out var mapping))
            {
                // The mapping names a section and a child property. WIFI_POLLING_API, for example,
                // resolves to apiConfig and then pollingApi.
                step.ReaderConfig.WifiOneConfigData.SetData(mapping, stepData);
            }
        }

        /// <summary>
        /// handleState is passed through to each write, and cancellationToken only affects the
        /// Bluetooth connect and delays. ignoreWarning only matters for USB readers. The result is
        /// the transport context, or null when an exception occurs before any step was written.
        /// </summary>
        public static async Task<PelririoTransportContext<ConfigResult>> Run(ReaderConfigType type, Action<PelririoConfigContext> handleState, bool enableWatchDog = false, bool isBuildDataForOneCommand = false, CancellationToken cancellationToken = default, bool ignoreWarning = false, Reader sensor = null)
        {
            // It stays null until the first write returns. The catch block relies on this to
            // choose between an error context and null.
            BLEOutputParams output = null;

            // An explicit sensor overrides the session's current reader.
            var usingReader = sensor ?? AccessUtilities.SessionState.GetInstance().UsingReader;
            // It is assigned only on the non-USB path of a normal run and stays null everywhere
            // else. That is why the stop calls below check it for null.
            Platform.IAuthV2Flow configExchangerManagement = null;

            try
            {
                // The start banner and trigger log are written only for a real configuration run,
                // not when building one-command data.
                if (!isBuildDataForOneCommand)
                {
                    Console.WriteLine($"=========================== Config Time ==========================");
                    Console.WriteLine($"=========================== {DateTime.Now:yyyy/MM/dd HH:mm:ss} ==========================");
                    Platform.ManagerRegistry.Readers.TriggeredLog(LogMessages.VO_CONFIG_READER_START);
                    Console.WriteLine($"Config Start : Card System ID : {usingReader.CardSystemID} Type : {type}");
                    Console.WriteLine($"=========================== End ==========================");
                }

                // UpdateWifiConfig runs on both paths, before any payload is built, so the Wi-Fi
                // providers see refreshed settings.
                usingReader.UpdateWifiConfig();

                var result = new ConfigResult();
                ReaderCommandCheckResponse checkResponse = null;
                if (!isBuildDataForOneCommand)
                {
                    // USB readers skip the server check, so their steps are not filtered or
                    // extended.
                    if (!usingReader.IsUsb())
                    {
                        // StartConfigManagement also gives the server a chance to respond with a
                        // list of accepted payloads and extension steps, used in the filter below.
                        configExchangerManagement = Platform.ManagerRegistry.ConfigExchanger();
                        //check condition, retrieve response from check with server => update custom port and update extension step 
                        checkResponse = await configExchangerManagement.StartConfigManagement(usingReader);
                        Cyteno.Core.Services.Log.Info(nameof(ReaderConfigScript), $"================> Check response: {checkResponse}");
                    }
                    
                }
                // This is the live list as the last Init left it.
                IList<ReaderConfigStep> script = GetScript(type);

                IList<ReaderConfigStepData> datas;
                //build data transfer
                if (isBuildDataForOneCommand)
                {
                    // When building one-command data, only the last step of the script is
                    // processed, at index 0. No data retriever or server check runs.
                    datas = new List<ReaderConfigStepData>
                    {
                        // BuildDataForOneCommand is last processed.
                        new ReaderConfigStepData(script.Last(), 0, type)
                    };
                }
                else
                {
                    datas = new List<ReaderConfigStepData>();
                    int count = 0;
                    // Walks the script in order. The provider side effects below therefore follow
                    // the script order too.
                    foreach ((var step, int index) in script.Select((value, i) => (value, i)))
                    {
                        // Steps with no Name, or that the reader does not accept, are skipped
                        // before their data is fetched.
                        if (string.IsNullOrEmpty(step.Name) || !step.ReaderValidWithStep)
                        {
                            continue;
                        }

                        // A provider may change the reader here, for example its serial, auth
                        // token, LastConfigTime or allocated MAC. An exception from any provider
                        // ends the run before anything is written, and Run returns null.
                        var data = await step.DataRetriever(usingReader);
                        // A null payload drops the step. The running count is bumped only for kept
                        // steps, so step numbers run 1, 2, 3… with no gaps.
                        if (data == null)
                        {
                            continue;
                        }
                        count++;
                        // count becomes the step number, so with five kept steps the items are
                        // numbered 1 to 5.
                        ReaderConfigStepData readerConfigStepData = new ReaderConfigStepData(step, count, type, data);
                        datas.Add(readerConfigStepData);
                    }

                    if (checkResponse?.Datas != null)
                    {
                        // When the server check returns a list, only steps whose payload is in
                        // that list are kept. A kept step takes the server's extension steps for
                        // that payload if there are any, and otherwise a one-item list holding its
                        // own payload.
                        datas = datas.Where(s =>
                        {
                            // Worked example: the kept payloads are A, B and C, and the server
                            // lists A and C with an extension for C of [C1, C2]. Then B is
                            // dropped, A gets [A], and C gets [C1, C2].
                            if (!checkResponse.Datas.Contains(s.Data))
                            {
                                return false;
                            }
                            // The match uses Equals on the payload string, so only an exact string
                            // match picks up an extension.
                            var extension = checkResponse.Extensions?.FirstOrDefault(ex => ex.OriginalStep.Equals(s.Data));
                            if (extension != null)
                            {
                                s.ExtensionData = extension.ExtensionSteps;
                            }
                            else
                            {
                                s.ExtensionData = new List<string> { s.Data };
                            }
                            return true;
                        }).ToList();
                    }

                    // When the script does not end in Reboot, a local copy of the script with the
                    // reboot step added is used, and the reboot step is appended to the data with
                    // index 0. Reboot therefore always runs last.
                    if (script.Last().State != ConfigState.Reboot)
                    {
                        // A new list is built so the shared script in CONFIG_READER_STEPS keeps
                        // its contents. Only this run's step lookup sees the extra reboot.
                        script = new List<ReaderConfigStep>(script) { reboot };
                        // The reboot item is added after the server filter, so that filter can
                        // never remove it.
                        ReaderConfigStepData readerRebootConfigStepData = new ReaderConfigStepData(reboot, 0, type);
                        datas.Add(readerRebootConfigStepData);
                    }
                }

                // The alert manager is sized from the filtered data list, not from the script.
                DeviceConnectStatusAlertManagement.Instance.Setup(type, datas.Count, usingReader.IsUsb());

                // A disconnected reader aborts the run unless it is USB, the session is a
                // simulator, or it is a P5-type reader seen in advertisements and not loaded from
                // the cloud.
                if (usingReader.IsDisconnected &&
                    !(usingReader.IsUsb() || AccessUtilities.SessionState.GetInstance().IsSimulator || (usingReader.P5TypeFromAdvertisement && !usingReader.IsFromCloud)))
                {
                    // Unlike the later throws, this one carries no reader. The outer handler
                    // catches it and returns null, because nothing has been written yet.
                    throw new NoDeviceExp();
                }

                if (usingReader.IsUsb())
                {
                    // Setting ignoreWarning sets the SDK-below-28 warning flag on the reader's
                    // meta before the USB processor is created.
                    if (ignoreWarning)
                    {
                        usingReader.Meta.Connectivity.SkipPromptSdkBelow28Warning = true;
                    }
                    // The processor is made for the currently activated USB device and the run's
                    // reader.
                    var processor = ApduProcessorUSBFactory.Create(ReaderConnector.IotUsbReader.ActivatedDevice,
                        usingReader);
                    try
                    {
                        //this part requied to call getstatus before send data other-service not found issue
                        bool isServiceFound = await processor.GetStatus();
                        // When GetStatus finds no service, the configuration is initialised and
                        // then, if the reader is still connected, closed again before the run
                        // gives up.
                        if (!isServiceFound)
                        {
                            await processor.InitConfiguration();
                            if (!usingReader.IsDisconnected)
                            {
                                await processor.CloseConfiguration();
                            }

                            // The reader's config at meta and cloud is removed before NoDeviceExp
                            // is thrown.
                            RemoveConfigAtMetaAndCloud(usingReader);
                            throw new NoDeviceExp(reader: usingReader);
                        }

                    }
                    catch (NoDeviceExp)
                    {
                        // NoDeviceExp is rethrown unchanged so the general handler below does not
                        // wrap it.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // Any other USB failure stops forced discovery and closes the
                        // configuration before rethrowing.
                        ReaderConnector.Instance.UnforceDiscovery();
                        // CloseConfiguration is awaited before the rethrow. If it throws, its
                        // exception replaces the original one.
                        await processor.CloseConfiguration();
                        throw ex;
                    }
                }
                else if (usingReader.IsSimulator)
                {
                    // When the first init fails, it is retried with the watchdog off only to tear
                    // down. The run then always ends with NoDeviceExp.
                    bool isServiceFound = await ((SimulatorManager)ReaderConnector.Simulator).InitConfigProcessor(enableWatchDog);
                    // The simulator branch depends on the reader's own IsSimulator flag. The
                    // disconnect check above reads the session's flag instead.
                    if (!isServiceFound)
                    {
                        // This second call passes false for the watchdog.
                        await ((SimulatorManager)ReaderConnector.Simulator).InitConfigProcessor(false);
                        if (!usingReader.IsDisconnected)
                        {
                            await ReaderConnector.Simulator.DisableConfiguration();
                        }

                        throw new NoDeviceExp(reader: usingReader);
                    }
                }
                else
                {
                    try
                    {
                        var currentPeripheralKey = usingReader.PeripheralKey;
                        // When the reader needs it, the link is dropped and the code waits 2 s
                        // before reconnecting for configuration. Cancelling the token aborts that
                        // wait.
                        if (usingReader.IsNeedDisconnect())
                        {
                            await DisconnectForConfig(usingReader);
                            await Task.Delay(2000, cancellationToken);
                        }

                        // The configuration link is opened with the caller's token, after the
                        // optional disconnect and wait above.
                        await ConnectForConfig(usingReader, cancellationToken);
                        var servicesFound = false;
                        var attempt = 0;
                        // Discovery is tried at most 3 times with a growing delay: 1×, 2× and then
                        // 3× RetryInterval. With an interval of 500 the waits are 500, 1000 and
                        // 1500 ms. The wait also follows the third failed try.
                        while (!servicesFound && attempt < 3)
                        {
                            // Each pass asks the exchanger to discover its configuration services
                            // again.
                            servicesFound = await ReaderConnector.Instance.PelririoConfigExchanger.DiscoverConfigServices();
                            if (!servicesFound)
                            {
                                Log.Write(nameof(ReaderConfigScript), string.Format("Config services were not found in {1} for list {0}. Will Retry", ReaderConnector.Instance.PelririoConfigExchanger.ServiceSet.Length, (attempt + 1) * ReaderConnector.Instance.PelririoConfigExchanger.RetryInterval), LogLevel.DEBUG);
                                // This delay has no cancellation token, so cancelling cannot
                                // shorten these waits.
                                await Task.Delay((attempt + 1) * ReaderConnector.Instance.PelririoConfigExchanger.RetryInterval);
                            }
                            attempt++;
                        }

                        // When discovery still fails, the code disconnects before throwing, so no
                        // half-open configuration link is left.
                        if (!servicesFound)
                        {
                            Log.Debug(nameof(ReaderConfigScript), "Discover services failed");
                            // The link is dropped first, then the meta and cloud config is
                            // removed, and finally the run fails with the reader attached.
                            await ReaderConnector.Instance.DisconnectAsync();
                            RemoveConfigAtMetaAndCloud(usingReader);
                            throw new NoDeviceExp(reader: usingReader);
                        }

                        // After the loop, attempt holds the number of tries made, so the logged
                        // value is one less than that.
                        Log.Debug(nameof(ReaderConfigScript), $"Config services found after {attempt - 1}");

                        // Reads one feature from the exchanger by its UUID key. Only the logging
                        // line below uses the value.
                        KeyValuePair<string, byte[]> keyResp = await ReaderConnector.Instance.PelririoConfigExchanger.ReadFeature("20718e11-675c-47d9-bad8-9b9cf8117b56");
                        // The protocol version is read as the first two bytes of the feature
                        // value, in machine byte order. A value shorter than two bytes throws here
                        // and is then logged by the catch below.
                        Log.Debug(nameof(ReaderConfigScript), $"Protocol version = {BitConverter.ToUInt16(keyResp.Value, 0):X04}");

                        // A short pause after the protocol read and before the first step write.
                        // It can be cancelled.
                        await Task.Delay(100, cancellationToken);
                    }
                    catch (NoDeviceExp)
                    {
                        // NoDeviceExp passes through untouched, so the outer handler sees the
                        // original exception.
                        throw;
                    }
                    catch (SecurityException)
                    {
                        // A security failure is rethrown with a message that asks the user to pair
                        // again.
                        throw new SecurityException("Security exception, need to re-pair bluetooth again");
                    }
                    catch (Exception exp)
                    {
                        // Any other exception is logged here and not rethrown. This includes a
                        // cancelled delay above, so control goes on to the step loop.
                        Log.Error(nameof(ReaderConfigScript), $"{exp.GetType()}");
                        Log.Error(nameof(ReaderConfigScript), exp.Message);
                        Log.Error(nameof(ReaderConfigScript), exp.StackTrace);
                    }
                }
                // Context is created before the loop, so the returned context names the reader
                // even when the loop stops early.
                result.Context = new PelririoTransportContext<ConfigResult>
                {
                    ReaderConfig = usingReader
                };
                //ensure loop with datas not script list
                for (var st = 0; st < datas.Count; st++)
                {
                    // The loop indexes datas, so server filtering and the appended reboot decide
                    // exactly what is written, in that order.
                    var item = datas[st];
                    Log.Debug(nameof(ReaderConfigScript), $"Data length = {item.Data?.Length}");
                    // The step is matched by State and the first match wins. sendCLICommand and
                    // sendLocateByCLICommand share a State but sit in different scripts.
                    var step = script.First(arg => arg.State == item.State);
                    // script[0] is passed as the introduction for every write, and handleState
                    // receives each step's progress.
                    output = await writeReaderData(usingReader, introduction: script[0], step: step, data: item, handleState: handleState);
                    // When a badge-erase result is returned, the erase prompt is handled and the
                    // rest of the steps are abandoned.
                    if (output.Result == ConfigResultCode.NFC_BADGES_FORCE_ERASE)
                    {
                        // The erase prompt runs only when the write reports
                        // NFC_BADGES_FORCE_ERASE. Later items are not written.
                        await doConfirmBadgeDialogWhenWriteFail(script, datas, st, item);
                        break;
                    }
                    else if (output.Cancelled ||
                        (output.Result == ConfigResultCode.MIFARE_SECTOR_NOT_LOGIN && !usingReader.ConfigDefaultSector))
                    {
                        // A MIFARE not-logged-in reply counts as a cancellation unless the reader
                        // is set to use its default sector.
                        result.IsDidCancel = true;
                        await processCancellation(configExchangerManagement, isBuildDataForOneCommand, usingReader);
                        break;
                    }
                    else if (!output.CanNextStep)
                    {
                        // Once a step says no further step may run, the exchange is disconnected
                        // so it cannot interfere with later flows. The result is then marked
                        // critical.
                        Console.WriteLine($"Exist write ble timeout writeable = {ReaderConnector.Instance.PelririoConfigExchanger.CanWrite} {ReaderConnector.Instance.PelririoConfigExchanger.BytesWritten}");
                        //need to stop exchange to avoid potential interference with the subsequent flows.
                        await ReaderConnector.Instance.DisconnectAsync();
                        // This marks the result critical and stops the server-side management on a
                        // normal run.
                        await processErrorResult(configExchangerManagement, result, isBuildDataForOneCommand, usingReader);
                        break;
                    }

                    // For the one-command reader types, the beacon peripheral of the session
                    // reader is pinned just before the last item (normally reboot) runs. The
                    // finally block always clears this pin.
                    if (st == datas.Count - 2 && (type == ReaderConfigType.OneCommandNewReader || type == ReaderConfigType.OneCommandOldReader))
                    {
                        // The lookup uses the session reader's advertisement even when Run was
                        // given a different sensor.
                        var peripheralKey = ReaderTempConnect.Instance.Peripherals.FirstOrDefault(p => p.Advertisement.Matches(AccessUtilities.SessionState.GetInstance().UsingReader.Advertisement));
                        Console.WriteLine($"Found peripheralKey for beacon= {peripheralKey?.Name}");
                        if (peripheralKey != null)
                        {
                            // Only the Id of the matching peripheral is pinned. When nothing
                            // matches, the pin stays unset.
                            ConnectionManager.ForceBeaconI = peripheralKey.Id;
                        }
                    }
                }

                if (!isBuildDataForOneCommand)
                {
                    result.Type = PelririoTransportContext.TransportType.Success;

                    Console.WriteLine($"=========================== Finish Config ==========================");
                    Console.WriteLine($"=========================== {DateTime.Now:yyyy/MM/dd HH:mm:ss} ==========================");
                    Platform.ManagerRegistry.Readers.TriggeredLog(LogMessages.VO_CONFIG_READER_END);
                }

                // The context is returned on normal completion and also after any of the breaks
                // above.
                return result.Context;
            } catch (Exception exp)
            {
                // The exception is logged first, whatever the branch taken below.
                exp.LogExceptionIfCannot();

                // In a normal run the server-side config management is stopped. In a one-command
                // build it is left alone, and only a SafeConfigExchanger link is disconnected.
                if (!isBuildDataForOneCommand)
                {
                    // On a normal run, the server-side management is told to stop for this reader.
                    configExchangerManagement?.StopConfigManagement(usingReader);
                }
                else if(configExchangerManagement is SafeConfigExchanger)
                {
                    try
                    {
                        await ReaderConnector.Instance.DisconnectAsync();
                    } catch(Exception snd)
                    {
                        snd.LogExceptionIfCannot();
                    }
                }
                
                // An error result is built only when at least one step was written. An earlier
                // failure returns null, which callers must handle.
                if (output != null)
                {
                    // The error result wraps the exception with code NFC_READER_FAIL and the last
                    // write output.
                    var result = CreateErrorResult(usingReader,
                        exp,
                        ConfigResultCode.NFC_READER_FAIL,
                        output);

                    return new PelririoTransportContext<ConfigResult>
                    {
                        ReaderConfig = usingReader,
                        Type = PelririoTransportContext.TransportType.Failed,
                        Exception = result
                    };
                }
                return null;
            }
            finally
            {
                // This runs on every exit, including the null return and rethrown exceptions, so a
                // pinned beacon never outlasts the run.
                ConnectionManager.ForceBeaconI = null;
            }
        }

        private static async Task processCancellation(Platform.IAuthV2Flow configExchangerManagement, bool isBuildDataForOneCommand, Reader reader)
        {
            // A cancellation only cancels the alert and, on a normal run, stops the server-side
            // management. It does not mark the result critical.
            DeviceConnectStatusAlertManagement.Instance.Cancel();

            if (!isBuildDataForOneCommand && configExchangerManagement != null)
            {
                //send event stop to service
                await configExchangerManagement.StopConfigManagement(reader);
            }
        }

        private static async Task processErrorResult(Platform.IAuthV2Flow configExchangerManagement, ConfigResult result, bool isBuildDataForOneCommand, Reader reader)
        {
            DeviceConnectStatusAlertManagement.Instance.Cancel();
            // Unlike processCancellation, this also triggers the cancel log event and sets
            // IsCritical.
            Platform.ManagerRegistry.Readers.TriggeredLog(LogMessages.VO_CONFIG_CANCEL);
            result.IsCritical = true;

            if (!isBuildDataForOneCommand && configExchangerManagement != null)
            {
                //send event stop to service
                await configExchangerManagement.StopConfigManagement(reader);
            }
        }

        /// <summary>
        /// remove the atMeta and cloud configuration added previously
        /// </summary>
        /// <param name="reader"></param>
        private static void RemoveConfigAtMetaAndCloud(Reader reader)
        {
        }

        private static async Task<BLEOutputParams> writeReaderData(Reader reader, ReaderConfigStep introduction, ReaderConfigStep step, ReaderConfigStepData data, Action<PelririoConfigContext> handleState)
        {
            // ConnectionManager.WriteReaderData receives the step and not the data item, so the
            // step carries this item's data.
            step.data = data;
            // Step payloads are hex strings and are turned into bytes only here, right before
            // sending.
            byte[] cmdBytes = await Converters.HexString2BytesAsync(data.Data);
            // The log records the byte count of the converted payload.
            Platform.ManagerRegistry.Readers.BleLog("Begin sendPIN() Bytes length = " + cmdBytes.Length);
            // The bytes are flagged as a password only when the step's Names equals the Wi-Fi
            // password name.
            var passwordParam = PasswordParams.Create(cmdBytes, NAMES.WIFI_PASSWORD.Equals(step.Names));

            BLEOutputParams result = await ConnectionManager.Instance
                .WriteReaderData<ReaderConfigStepData>(step, reader, passwordParam, handleState);
            // A CLI command step is always reported as SUCCESS when a result comes back, whatever
            // the reader returned.
            if (step.State == ConfigState.SendCLICommand && result != null)
            {
                // The result is replaced with a fresh SUCCESS result that carries the step's
                // state.
                result.SetResult(new ConfigResult { Code = ConfigResultCode.SUCCESS, State = step.State });
            }
            return result;
        }

        private static async Task doConfirmBadgeDialogWhenWriteFail(IList<ReaderConfigStep> script, IList<ReaderConfigStepData> datas, int st, ReaderConfigStepData data)
        {
            // These are serial prefixes compared as strings. Only readers whose serial starts with
            // one of them get the erase command.
            List<string> eraseBadgeSerialPrefixes = new List<string> { "6563770C", "65353039", "65353031", "6F667269", "65353034" };
            // The serial comes from the session reader, not from a sensor passed to Run.
            var serial = AccessUtilities.SessionState.GetInstance().UsingReader.Serial;
            var shouldEraseBadge = !String.IsNullOrEmpty(serial) && eraseBadgeSerialPrefixes.Any(e => serial.StartsWith(e));

            if (shouldEraseBadge)
            {
                // The erase command is sent without a step and without a state callback, and its
                // result is not checked.
                byte[] cmdBytes = await Converters.HexString2BytesAsync("FF60000001");
                // The log lists the command bytes in decimal, separated by commas.
                Platform.ManagerRegistry.Readers.BleLog("Begin sendPIN() Bytes = " + string.Join(",", cmdBytes));
                var passwordParam = PasswordParams.Create(cmdBytes, false);
                await ConnectionManager.Instance
                    .WriteReaderData<ReaderConfigStepData>(null, AccessUtilities.SessionState.GetInstance().UsingReader, passwordParam, null);
            }
        }

        #region OneCommand

        private static async Task<string> BuildSAMData(Reader reader)
        {
            // A Gen3/Gen4 reader whose SAM reports auth session 0 is refused before any SAM data
            // is produced. A null SAM does not trigger the refusal.
            if (reader.IsGen3OrGen4())
            {
                if (reader.SensorVersion?.Sam?.samAuthSession == 0)
                {
                    // The message is translated, so it reaches the user through whatever error
                    // path the caller uses.
                    throw new DataInvalidException(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(com.cyrodor.Access.Helper.TRANSLATOR_KEY.SENSOR_SAM_NOT_PRE_PERSON));
                }
            }
            // Any reader that is not refused gets this fixed, readable payload.
            return "write_sam_apdu_config";
        }

        private static bool checkBeforeRun(BLEOutputParams previousResult, string data, Reader reader)
        {
            // Every validator first requires that the previous step allows going on.
            return previousResult.CanNextStep;
        }

        private static bool checkBeforeRunWithWifiProfile(BLEOutputParams previousResult, string data, Reader reader)
        {
            // Only the reader's WifiOneConfigData is checked. The payload is not checked.
            return checkBeforeRun(previousResult, data, reader) && reader.WifiOneConfigData != null;
        }

        private static bool checkBeforeRunWithData(BLEOutputParams previousResult, string data, Reader reader)
        {
            // An empty or null payload makes the step skip, so data providers return string.Empty
            // to opt out.
            return checkBeforeRun(previousResult, data, reader) && !String.IsNullOrEmpty(data);
        }

        private static bool checkBeforeRunWifiConfig(BLEOutputParams previousResult, string data, Reader reader)
        {
            // Wi-Fi steps also need Wi-Fi config to be enabled on the reader.
            return checkBeforeRunWithData(previousResult, data, reader) && reader.EnableWifiConfig;
        }

        private static bool checkBeforeRunBeaconWakeup(BLEOutputParams previousResult, string data, Reader reader)
        {
            // Beacon wake-up is checked for support before anything else.
            return reader.IsSupportBeaconWakeup() && checkBeforeRunWithData(previousResult, data, reader);
        }

        private static bool checkBeforeRunOutputConfig(BLEOutputParams previousResult, string data, Reader reader)
        {
            // The output config step applies only to R-module, inline and IoT sensor readers.
            return checkBeforeRunWithData(previousResult, data, reader) && (reader.IsHidRModule() || reader.IsInline() || reader.IsIotSensor());
        }

        private static bool checkBeforeRunMifareSectors(BLEOutputParams previousResult, string data, Reader reader)
        {
            // This check does not look at the payload. A MifareSectorsToRead of -1 marks the step
            // as not wanted.
            return checkBeforeRun(previousResult, data, reader) && reader.MifareSectorsToRead != -1;
        }

        /// <summary>
        /// These one-line predicates wrap a Reader check and are passed as doAfterCheckData to the
        /// steps above.
        /// </summary>
        private static bool isExtender(Reader reader) => reader.IsExtender();

        private static bool isRelayReader(Reader reader) => reader.IsRelay();

        private static bool isRelayOrInlineReader(Reader reader) => reader.IsRelayOrInline();

        private static bool isDecalReader(Reader reader) => reader.IsDecal();

        private static bool isUsbReader(Reader reader) => reader.IsUsb();

        private static bool isSupportWifi(Reader reader) => reader.IsSupportWifi();

        /// <summary>
        /// The eight Wi-Fi steps from server host to MAC address use this predicate. It needs both
        /// Wi-Fi support and EnableWifiConfig.
        /// </summary>
        private static bool isWifiEnable(Reader reader) => reader.IsSupportWifi() && reader.EnableWifiConfig;

        /// <summary>
        /// A WifiProfileID other than 0 selects the profile path. isNonWifiProfile accepts only IDs
        /// below 1, so the two also differ for negative IDs.
        /// </summary>
        private static bool isWifiProfile(Reader reader) => reader.IsSupportWifi() && reader.EnableWifiConfig && reader.WifiProfileID != 0;

        /// <summary>
        /// For example, WifiProfileID 0 or -1 passes and 1 does not.
        /// </summary>
        private static bool isNonWifiProfile(Reader reader) => reader.IsSupportWifi() && reader.EnableWifiConfig && reader.WifiProfileID < 1;

        /// <summary>
        /// Both second-media support and the reader's IsConfigSecondMedia flag must hold.
        /// </summary>
        private static bool isConfigSecondMediaHost(Reader reader) => reader.IsSupportSecondMedia() && reader.IsConfigSecondMedia;

        /// <summary>
        /// Wi-Fi is reset when the reader is being reset, or when Wi-Fi config is off while a Wi-Fi
        /// type is still set (WifiType other than -1).
        /// </summary>
        private static bool shouldResetWifi(Reader reader) => reader.IsSupportWifi()
                && (reader.IsReset || (!reader.EnableWifiConfig && !(reader.WifiType == -1)));

        /// <summary>
        /// The password step runs when a password is flagged for config, or when WifiType is
        /// positive.
        /// </summary>
        private static bool isWifiPasswordEnable(Reader reader) => reader.IsSupportWifi() && reader.EnableWifiConfig
                && (reader.ConfigWifiPassword
                    || (reader.WifiType != 0 && !(reader.WifiType < 0)));

        /// <summary>
        /// Enterprise steps need WifiType 1 and no Wi-Fi profile.
        /// </summary>
        private static bool isSupportWifiEnterprise(Reader reader) => reader.IsSupportWifi() && reader.EnableWifiConfig
            && reader.WifiType == 1 && reader.WifiProfileID < 1;

        /// <summary>
        /// EnterpriseWifiMode 2 skips the client cert and key steps. That same mode is the one that
        /// sends username and password.
        /// </summary>
        private static bool isWifiEnterpriseNonAuto(Reader reader) => isSupportWifiEnterprise(reader) && reader.EnterpriseWifiMode != 2;

        /// <summary>
        /// It is shared by writeHidRModuleOutput, restartHIDReader and powerCycleRModule.
        /// </summary>
        private static bool isHidRModule(Reader reader) => reader.IsHidRModule();

        /// <summary>
        /// This is the exact negation of isEnterUniversal below.
        /// </summary>
        private static bool isNotEnterUniversal(Reader reader) => !reader.IsConfiguringUniversal;

        private static bool isEnterUniversal(Reader reader) => reader.IsConfiguringUniversal;

        /// <summary>
        /// The reader must have an OSDP configuration. It is then excluded only when it is an
        /// R-module with output other than 3 and no G3/G4 OSDP auto-sense applies.
        /// </summary>
        private static bool isSupportOSDP(Reader reader) => reader?.OsdpConfiguration != null && !((reader.IsHidRModule() && reader.HidRModuleOutput != 3)
                && !(reader.IsHidRModuleG3OrG4() && reader.OneConfigData.autoSenseOsdp)
                && !(reader.IsIotSensorG3OrG4() && reader.OneConfigData.autoSenseOsdp));

        /// <summary>
        /// Unlike the other Wi-Fi predicates, this one does not call IsSupportWifi.
        /// </summary>
        private static bool isEnableConfigAntenna(Reader reader) => reader.EnableWifiConfig && reader.IsInline();

        /// <summary>
        /// FirstOrDefault returns 4 when the list holds 4, and 0 otherwise. So [1, 4] excludes the
        /// step, while [1, 2] or a null list keeps it when EnableBitTransform is set.
        /// </summary>
        private static bool isSupportBitTransform(Reader reader) => reader.EnableBitTransform
            && !((reader.InLineIotModuleOutput?.FirstOrDefault( i => i == 4) ?? 0) > 0);

        private static bool isVirtualWalletSupport(Reader reader) => reader.IsVirtualWalletSupport();

        /// <summary>
        /// A Gen3/Gen4 reader passes unless it is a G3/G4 R-module that does not support VAS.
        /// </summary>
        private static bool isSupportVas(Reader reader) => reader.IsGen3OrGen4() && (!reader.IsHidRModuleG3OrG4() || reader.IsModuleSupportVas());

        private static void checkAfterRunAntiPassBack(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.NOT_SUPPORT)
            {
                // A NOT_SUPPORT reply replaces the reader's anti-passback value with a fixed
                // marker value.
                reader.AntiPassBack = 0xff00;
            }
        }

        /// <summary>
        /// The hook sets both keypad fields from the write result alone.
        /// </summary>
        private static void setKeypadConfigResult(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.SUCCESS)
            {
                // Success turns emergency keypad access on and leaves PinMaxDaysStore as it was.
                reader.AllowEmergencyKeypadAccess = true;
            }
            else
            {
                // A failed keypad write turns emergency keypad access off and clears the stored
                // PIN days.
                reader.AllowEmergencyKeypadAccess = false;
                reader.PinMaxDaysStore = 0;
            }
        }

        /// <summary>
        /// This runs after the MAC write, reading the static field that the provider filled just
        /// before.
        /// </summary>
        private static void checkAfterWriteWifiMACAddress(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.SUCCESS)
            {
                // The MAC address is saved on the reader only when the write succeeds. It is the
                // address that GetWifiMacAddress last put in this shared static field.
                reader.WifiMacAddress = allocateWifiMACAddress;
            }
        }

        /// <summary>
        /// Only a successful reset clears the cached sections. A failed reset leaves them as they
        /// were.
        /// </summary>
        private static void checkAfterResetWifi(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.SUCCESS)
            {
                // A successful reset clears all the cached Wi-Fi one-command sections, so stale
                // values are not sent again.
                if (reader.WifiOneConfigData != null)
                {
                    reader.WifiOneConfigData.apiConfig = null;
                    reader.WifiOneConfigData.hostMediaOutputConfig = null;
                    reader.WifiOneConfigData.wifiConfig = null;
                    reader.WifiOneConfigData.wifiProfileConfig = null;
                }
            }
        }

        /// <summary>
        /// This is the after-write hook of OneCommandConfig, so it follows the combined write.
        /// </summary>
        private static void checkAfterRunOneCommand(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.SUCCESS)
            {
                // The deferred after-write actions of the one-command steps run only when the
                // combined write succeeds. The list is cleared in either case so they never carry
                // over to the next build.
                foreach (var action in oneCommandAfterConfigActions)
                {
                    // Each queued hook gets the combined write's output, so every hook sees
                    // SUCCESS.
                    action(reader, output);
                }
            }
            oneCommandAfterConfigActions?.Clear();
        }

        /// <summary>
        /// On failure, the reader keeps its previous WifiOneConfigData.
        /// </summary>
        private static void checkAfterRunWifiOneCommand(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.SUCCESS)
            {
                // wifiOneConfigData is a shared static field. The reader takes whatever value it
                // holds when the write succeeds.
                reader.WifiOneConfigData = wifiOneConfigData;
            }
        }

        /// <summary>
        /// Used by writeDesfireKey. It wraps IsGen3OrGen4, the same check isSupportVas starts with.
        /// </summary>
        private static bool isSensorG3OrG4(Reader reader) => reader.IsGen3OrGen4();

        /// <summary>
        /// This reads scbkConfigured directly, so it expects OsdpConfiguration to be present.
        /// </summary>
        private static bool isNeedSetOSDPSecureChannel(Reader reader) => reader.OsdpConfiguration.scbkConfigured;

        #endregion //OneCommand

        #region Data Provider

        public static async Task<string> GetActivationDistanceData(Reader reader)
        {
            // The reader's own distance wins whenever it is non-zero.
            var distance = reader.ActivationDistance;
            // A distance of 0 falls back to the building system's value. long.MinValue means there
            // is no building, and then 0 is kept.
            if (distance == 0)
            {
                // GetBuildingSystemId returns long.MinValue when there is no building for the card
                // system.
                var buildingSystemId = Platform.ManagerRegistry.CardSystems.GetBuildingSystemId(reader.CardSystemID);
                if (buildingSystemId != long.MinValue)
                {
                    distance = Platform.ManagerRegistry.BuildingSystems.Get(buildingSystemId).ActivationDistance;
                }
            }

            // The distance must fit in a ushort, or Parse throws. It is sent as 2 bytes, low byte
            // first: 300 gives "2C01".
            var activationDistance = ushort.Parse(distance.ToString());
            // The low byte is written first and the high byte second, both taken from the ushort.
            return new byte[]{ (byte)activationDistance , (byte)((uint)activationDistance >> 8) }.toHexString();
        }

        public static async Task<string> GetAntiPassBackData(Reader reader)
        {
            // The value is taken as a float32 and its upper two bytes are kept. On little-endian
            // hardware, 1.0f (bytes 00 00 80 3F) gives "803F".
            var value = BitConverter.GetBytes((float)reader.AntiPassBack);
            // Only the upper two bytes of the float are copied below.
            var antiPassBack = new byte[2];
            // For example, the 0xff00 marker that checkAfterRunAntiPassBack stores becomes 65280f,
            // whose little-endian bytes are 00 00 7F 47, so 7F 47 is sent.
            Array.Copy(value, 2, antiPassBack, 0, 2);

            return antiPassBack.toHexString();
        }

        /// <summary>
        /// The byte cast keeps only the low byte, so 5 gives 05 00 00 00 and 260 gives 04 00 00 00
        /// on one-command readers.
        /// </summary>
        public static async Task<string> GetAutoDisconnectData(Reader reader)
        {
            // One-command readers take the value as a 4-byte field with only the low byte set.
            // Others take HexConverter's own width.
            return reader.IsSupportOneCommand() ? HexConverter.ToHex(new byte[] { (byte)reader.AutoDisconnect, 0, 0, 0 }) : HexConverter.ToHex(reader.AutoDisconnect);
        }

        public static async Task<string> GetBeaconData(Reader reader)
        {
            // On new one-command readers the serial is fetched first, because the beacon major and
            // minor are parsed from it.
            if (reader.IsSupportOneCommand() && reader.IsNewReader())
            {
                //Serial is required to generate manufacturing data.
                await doGetSerialData(reader);
            }
            // The parser is built from whatever Serial the reader holds at this point, which may
            // have been replaced just above.
            SerialParser serialParser = new SerialParser(reader.Serial);
            // The payload is major + minor + TxPower in hex, followed by three zero bytes.
            return serialParser.BeaconMajor + serialParser.BeaconMinor
                + HexConverter.ToHex((long)reader.TxPower) + "000000";
        }

        public static async Task<string> GetNameData(Reader reader)
        {
            // On reset the name is cleared to an empty string.
            var name = reader.IsReset ? "" : reader.Name;
            // A reset reader sends the hex of an empty name. Otherwise the stored name is
            // converted.
            return Platform.ManagerRegistry.Readers.GetHexName(name);
        }

        private static async Task<string> doGetSerialData(Reader reader)
        {
            // Exactly one of the three branches below sets the serial.
            var serial = string.Empty;
            // Reset writes an all-zero serial of 16 hex characters. A serial that is already
            // fetched is reused, so a new one is generated at most once per reader.
            if (reader.IsReset)
            {
                // The all-zero serial is written to reader.Serial below as well, so a reset also
                // clears AuthenToken whenever the old serial differed.
                serial = "0000000000000000";
            }
            else if (reader.IsAlreadyFetchSerial)
            {
                serial = reader.Serial;
            }
            else
            {
                // Marking the serial as fetched right after generation makes later providers in
                // the same run reuse it, for example GetBeaconData.
                serial = await Platform.ManagerRegistry.CardSystems.GenerateManufactureV2(reader.CardSystemID);
                reader.IsAlreadyFetchSerial = true;
                if (reader.IsUniversalSensor && string.IsNullOrEmpty(reader.UniversalSerial))
                {
                    // A universal sensor keeps its current Serial as UniversalSerial, but only the
                    // first time. This happens before Serial is replaced below.
                    reader.UniversalSerial = reader.Serial;
                    Log.Debug(nameof(ReaderConfigScript), "doGetSerialData() - Keep Universal Serial: " + reader.UniversalSerial);
                }
            }

            // Comparison is ordinal. A serial reused from reader.Serial never clears the token.
            if (!string.Equals(reader.Serial, serial))
            {
                // The auth token is tied to the serial, so any change to the serial clears it.
                reader.AuthenToken = String.Empty;// Clear Authen Token when change serial number
            }
            // The reader's Serial always ends up equal to the returned value.
            reader.Serial = serial;
            return serial;
        }

        public static async Task<string> GetSerialData(Reader reader)
        {
            // Old one-command readers resend their stored serial. All other readers go through
            // generation or reuse.
            return reader.IsSupportOneCommand() && !reader.IsNewReader()
                ? reader.Serial
                : await doGetSerialData(reader);
        }

        public static async Task<string> GetTransportKeyData(Reader reader)
        {
            // The key is used as returned, with no length prefix.
            var key = await ReaderManagerHelper.GetTransportKeyWithoutLength(reader);
            // The key is prefixed by its string length, encoded as a ushort by HexConverter.
            return HexConverter.ToHex((ushort)key.Length) + key;
        }

        public static async Task<string> GetUUIDData(Reader reader)
        {
            Log.Debug(nameof(ReaderConfigScript), "UUID: " + reader.Uuid);

            // The raw UUID is logged first and then converted to hex by the readers manager.
            return Platform.ManagerRegistry.Readers.GetHexUuid(reader.Uuid);
        }

        public static async Task<string> GetLeashingUUIDData(Reader reader)
        {
            // The whole leashing UUID list goes into a single hex payload.
            return Platform.ManagerRegistry.Readers.GetHexLeashingUUID(reader.LeashingUUIDList);
        }

        public static async Task<string> GetLeashingEnableData(Reader reader)
        {
            // HexConverter decides the width of this value.
            return HexConverter.ToHex(reader.LeashingEnable);
        }

        public static async Task<string> GetTapInOutDistanceData(Reader reader)
        {
            // As with leashing enable, HexConverter decides the width.
            return HexConverter.ToHex(reader.TapInOutDistance);
        }

        public static async Task<string> GetMacForExtenderData(Reader reader)
        {
            // Returned unchanged. A null value drops the step in Run, and an empty value fails
            // checkBeforeRunWithData.
            return reader.ExtenderReaderData;
        }

        public static async Task<string> GetKeypadConfigData(Reader reader)
        {
            // The keypad config is converted by the readers manager.
            return Platform.ManagerRegistry.Readers.GetHexKeypadConfig(reader.KeypadConfig);
        }

        public static async Task<string> GetMifareSectorsData(Reader reader)
        {
            // A value of -1 is still encoded here, but checkBeforeRunMifareSectors rejects the
            // step for it.
            return HexConverter.ToHex(reader.MifareSectorsToRead);
        }

        public static async Task<string> GetPushToOpen(Reader reader)
        {
            // HexConverter encodes BLEPushToOpen.
            return HexConverter.ToHex(reader.BLEPushToOpen);
        }

        public static async Task<string> GetRelayAntenna(Reader reader)
        {
            // The cast to uint comes before the hex conversion.
            return ((uint)reader.RelayAntennaState).ToHexString();
        }

        public static async Task<string> GetJitterFilterRange(Reader reader)
        {
            var jitterFilterRange = reader.JitterFilterRange;
            // Same 2-byte little-endian encoding as the activation distance. Parse throws outside
            // 0..65535.
            var range = ushort.Parse(jitterFilterRange.ToString());

            // For example, a range of 300 gives 2C 01, and 70000 makes Parse throw.
            return new byte[]{ (byte)range , (byte)((uint)range >> 8) }.toHexString();
        }

        public static async Task<string> GetJitterFilterSample(Reader reader)
        {
            var jitterFilterSample = reader.JitterFilterSample;

            // Only the low byte of the sample count is sent: 260 becomes "04".
            return new byte[] { (byte)jitterFilterSample }.toHexString();
        }

        public static async Task<string> GetWifiName(Reader reader)
        {
            // The name is converted to hex once and reused by both return paths.
            var nameHex = getNameHex(reader.WifiName);
            // One-command readers take the raw name hex. Older readers need it length-prefixed.
            if (reader.IsSupportWifiOneCommand())
            {
                return nameHex;
            }
            // Only readers without Wi-Fi one-command support get the length-prefixed form.
            return getDataWithLength(nameHex);
        }

        public static async Task<string> GetWifiSecMode(Reader reader)
        {
            // A negative WifiType sends nothing, which skips the step. The legacy form wraps the
            // type byte in a fixed 3-byte header: type 2 gives "00020102".
            if (reader.WifiType >= 0)
            {
                return reader.IsSupportWifiOneCommand()
                    ? new byte[] { (byte)reader.WifiType }.toHexString()
                    : new byte[] { 0x00, 0x02, 0x01, (byte)reader.WifiType }.toHexString();
            }
            return string.Empty;
        }

        public static async Task<string> GetWifiAntennaMode(Reader reader)
        {
            // The byte stays 0 unless the external antenna is selected.
            byte out_byte = 0;
            if (reader.UseWifiExternalAntenna)
            {
                out_byte = 1;
            }
            // The payload is one byte, 00 or 01.
            return new byte[] { out_byte }.toHexString();
        }

        public static async Task<string> GetBitTransform(Reader reader)
        {
            byte out_byte = 0;
            // The value comes from the reader's bit-transformation setting.
            if (reader.EnableBitTransform)
            {
                out_byte = 1;
            }
            return new byte[] { out_byte }.toHexString();
        }

        public static async Task<string> GetWifiPassword(Reader reader)
        {
            // Only WifiType 0 with a non-empty password produces data.
            if (reader.WifiType == 0 && !string.IsNullOrEmpty(reader.WifiPassword))
            {
                // The plain password goes to getDataWithLength together with a one-byte extra
                // argument.
                var resultPass = getDataWithLength(reader.WifiPassword, new byte[] { 3 });
                return resultPass;
            }
            return string.Empty;
        }

        public static async Task<string> GetEnterpriseWifiPassSepar(Reader reader)
        {
            // The separate enterprise password is sent only for WifiType 1 in enterprise mode 2.
            if (reader.WifiType == 1 && reader.EnterpriseWifiMode == 2 && !string.IsNullOrEmpty(reader.EnterpriseWifiPassword))
            {
                // It uses the same length-prefixed form as GetWifiPassword, but with the
                // enterprise password.
                return getDataWithLength(reader.EnterpriseWifiPassword, new byte[] { 3 });
            }
            return string.Empty;
        }

        public static async Task<string> GetWifiRootCert(Reader reader)
        {
            // The root certificate data goes through the shared enterprise certificate encoder.
            return GetEnterpriseWifiCert(reader.EnterpriseWifiCertRootData);
        }

        public static async Task<string> GetWifiClientCert(Reader reader)
        {
            return GetEnterpriseWifiCert(reader.EnterpriseWifiCertClientData);
        }

        public static async Task<string> GetWifiClientKey(Reader reader)
        {
            return GetEnterpriseWifiCert(reader.EnterpriseWifiCertClientKey);
        }

        public static async Task<string> GetWifiMacAddress(Reader reader)
        {
            // Pass data without allocate MAC address
            if (reader.Test_PassDataWithoutAllocateWifiMacAddress)
            {
                // The flag is cleared as soon as it is used, so only one run skips allocation, and
                // it sends the reader's stored address.
                reader.Test_PassDataWithoutAllocateWifiMacAddress = false;
                return await getWifiMACForString(reader.WifiMacAddress);
            }

            // The allocated address is kept in a static field so the after-write hook can store it
            // on the reader.
            allocateWifiMACAddress = await doGetAndAllocateWifiMACAddress(reader);

            // The allocated address is converted to its hex payload, and an empty allocation gives
            // an empty payload.
            return await getWifiMACForString(allocateWifiMACAddress);
        }

        private static async Task<string> getWifiMACForString(string macAddress)
        {
            if (string.IsNullOrEmpty(macAddress))
            {
                return string.Empty;
            }

            // The hex payload is built up starting from an empty string.
            var macHex = string.Empty;
            // The address must have at least six colon-separated hex parts, or indexing throws.
            // Parsing stops at the first bad part and leaves the remaining bytes zero.
            string[] mac = macAddress.Split(':');
            // The array is sized by the part count, so an address with seven parts gives seven
            // bytes, of which only six are parsed.
            byte[] macBytes = new byte[mac.Length];
            for (var i = 0; i < 6; i++)
            {
                // TryParse only tests the part, and the byte itself is parsed again below.
                var temp = Byte.TryParse(mac[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var _tmpI);
                if (!temp)
                {
                    break;
                }
                // For example, AA:BB:ZZ:DD:EE:FF gives AA BB 00 00 00 00.
                macBytes[i] = byte.Parse(mac[i], NumberStyles.HexNumber);
            }
            // This branch is chosen by the session's reader, not by the reader passed to the
            // provider.
            if (AccessUtilities.SessionState.GetInstance().UsingReader.IsSupportOneCommand())
            {
                // For example, AA:BB:CC:DD:EE:FF gives AABBCCDDEEFF.
                macHex += BitConverter.ToString(macBytes).Replace("-", string.Empty);
            }
            else
            {
                // The legacy form is the byte count plus one as two hex digits, then the header
                // type as a decimal integer, then the MAC bytes.
                macHex += (macBytes.Length + 1).ToString("x2") + (int)HexHeaderType.Wifimac +
                     macBytes.Select(b => Byte.Parse(b.ToString("x2"), NumberStyles.HexNumber)).ToArray().toHexString();
            }
            return macHex;
        }

        public static async Task<string> GetEnterpriseWifiMode(Reader reader)
        {
            if (reader.IsSupportWifiOneCommand() && reader.WifiType == 1)
            {
                // The stored integer is cast to the protobuf enum without a range check.
                var mode = (WifiSetting.Wpa2EnterpriseMode)reader.EnterpriseWifiMode;
                var memoryStream = new MemoryStream();
                // The mode is encoded with protobuf-net and sent as hex.
                Serializer.Serialize(memoryStream, mode);
                // The serialized bytes are turned into the hex payload.
                return HexConverter.ToHex(memoryStream.ToArray());
            }
            return string.Empty;
        }

        public static async Task<string> GetEnterpriseWifiUsername(Reader reader)
        {
            if (reader.WifiType == 1 && reader.EnterpriseWifiMode == 2 &&
                !string.IsNullOrEmpty(reader.EnterpriseWifiUserName) &&
                reader.IsSupportWifiOneCommand())
            {
                // Raw one-command encoding, with no length prefix.
                return getOneCommandRawData(reader.EnterpriseWifiUserName);
            }
            return string.Empty;
        }

        public static async Task<string> GetEnterpriseWifiPassword(Reader reader)
        {
            if (reader.WifiType == 1 && reader.EnterpriseWifiMode == 2 &&
                !string.IsNullOrEmpty(reader.EnterpriseWifiPassword) &&
                reader.IsSupportWifiOneCommand())
            {
                return getOneCommandRawData(reader.EnterpriseWifiPassword);
            }
            return string.Empty;
        }

        public static async Task<string> GetWifiPreferBand(Reader reader)
        {
            if (reader.IsSupportWifiOneCommand())
            {
                var preferWifiBand = reader.WifiPreferBand;
                var memoryStream = new MemoryStream();
                // WifiPreferBand is serialized with protobuf-net, the same way as the enterprise
                // mode.
                Serializer.Serialize(memoryStream, preferWifiBand);
                return HexConverter.ToHex(memoryStream.ToArray());
            }
            return string.Empty;
        }

        public static async Task<Cyteno.Core.Collections.List<string>> GetSecondMediaHost(Reader reader)
        {
            var items = reader.MediaHostAddressArray;
            var responses = new Cyteno.Core.Collections.List<string>();
            for (var i = 0; i <= items.Count - 1; i++)
            {
                // Each address is encoded with ToUTF32, turned into hex and length-prefixed.
                var strchk = getDataWithLength(items[i].ToUTF32().toHexString());
                // A result of two characters or less is treated as empty and left out of the list.
                if (strchk.Length > 2)
                {
                    responses.Add(strchk);
                }
            }

            // The list may be empty when every address was dropped.
            return responses;
        }

        public static async Task<string> GetModuleOutput(Reader reader)
        {
            return HexConverter.ToHex(reader.HidRModuleOutput);
        }

        public static async Task<string> GetWalletData(Reader reader)
        {
            // The key code is returned as stored, with the same null and empty handling as the
            // other raw providers.
            return reader.VirtualWalletKeyCode;
        }

        public static async Task<string> GetWalletEncryptionKey(Reader reader)
        {
            // The NFC encryption key is returned unchanged.
            return reader.NfcEncryptionKey;
        }

        public static async Task<string> GetBeaconWakeupData(Reader reader)
        {
            var value = reader.UseBeaconWakeup;
            // For example, true gives 01 00 00 00 and false gives 00 00 00 00.
            return new byte[] { (byte)(value ? 1 : 0), 0, 0, 0 }.toHexString();
        }

        //============= begin wifi config from web portal =================

        public static async Task<string> GetServerHost(Reader reader)
        {
            var serverHost = reader.ServerHost;

            if (reader.IsSupportWifiOneCommand())
            {
                // One-command Wi-Fi readers take the raw encoding.
                return getOneCommandRawData(serverHost);
            }
            // Other readers get the length-prefixed form, as with the Wi-Fi name.
            return getDataWithLength(serverHost);
        }

        public static async Task<string> GetPollingApi(Reader reader)
        {
            var pollingApi = reader.PollingApi;

            if (reader.IsSupportWifiOneCommand())
            {
                // The branch split is the same as in GetServerHost.
                return getOneCommandRawData(pollingApi);
            }
            return getDataWithLength(pollingApi);
        }

        public static async Task<string> GetPollingInterval(Reader reader)
        {
            var pollingInterval = reader.PollingInterval;
            // 0 falls back to the building system's interval. Only the low byte is sent: 300
            // becomes "2C".
            if (pollingInterval == 0)
            {
                var buildingSystemId = Platform.ManagerRegistry.CardSystems.GetBuildingSystemId(reader.CardSystemID);
                if (buildingSystemId != long.MinValue)
                {
                    pollingInterval = Platform.ManagerRegistry.BuildingSystems.Get(buildingSystemId).PollingInterval;
                }
            }
            // The fallback interval is truncated to one byte, just like the reader's own value.
            return new byte[] { (byte)pollingInterval }.toHexString();
        }

        public static async Task<string> GetConfigTime(Reader reader)
        {
            try
            {
                // An exception here is not caught by this method. It ends Run before any write,
                // and Run returns null.
                var timeFromServer = await Platform.ManagerRegistry.Readers.FetchServerTime();

                // A server time below 1 yields empty data, so the step is skipped and
                // LastConfigTime is left unchanged.
                if (timeFromServer >= 1)
                {
                    // LastConfigTime is set before the payload is built, so it changes even if the
                    // write later fails.
                    reader.LastConfigTime = timeFromServer;
                    Log.Debug("GetConfigTime", "GetConfigTime : =====" + reader.LastConfigTime);
                    var longBytes = BitConverter.GetBytes(timeFromServer);
                    // The time is sent big-endian, as 8 bytes. Legacy readers get a 2-byte
                    // big-endian length in front, always "0008".
                    if (BitConverter.IsLittleEndian)
                    {
                        // For example, a time of 1 becomes 00 00 00 00 00 00 00 01.
                        longBytes = longBytes.Reverse().ToArray();
                    }
                    string response = string.Empty;
                    if (reader.IsSupportOneCommand())
                    {
                        // One-command readers also store the bytes in the combined config, so the
                        // value sent there matches this step.
                        if (reader.OneConfigData != null)
                        {
                            // A reader without OneConfigData still gets the hex payload, just
                            // without the cached copy.
                            reader.OneConfigData.configDateTime = longBytes;
                        }
                        response = longBytes.toHexString();
                    }
                    else
                    {
                        var lengthBytes = new byte[2];
                        int length = longBytes.Length;
                        lengthBytes[0] = (byte)(length >> 8);
                        lengthBytes[1] = (byte)(length);

                        // For example, a time of 1 gives 00 08 followed by 00 00 00 00 00 00 00
                        // 01.
                        response = new byte[] { lengthBytes[0], lengthBytes[1] }
                            .Concat(longBytes)
                            .ToArray()
                            .toHexString();
                    }
                    return response;
                }
                else
                {
                    return string.Empty;
                }
            }
            finally
            {
            }
        }

        private static async Task retrieveServerConfig(Reader reader)
        {
            // Card system IDs 0 and -1 mean there is no system, so no server config is fetched.
            switch (reader.CardSystemID)
            {
                case 0:
                case -1:
                    break;
                default:
                    // Passes the reader with two true flags to the device-info manager.
                    await Platform.ManagerRegistry.DeviceInfos.GetConfig(reader, true, true);
                    break;


            }
        }

        #endregion //Data Provider
        public static async Task<string> GetOSDPConfig(Reader reader)
        {
            var osdpInbound = reader.OsdpConfiguration;
            // Without an OSDP configuration the data is empty and the step is skipped.
            if (osdpInbound == null)
            {
                return string.Empty;
            }
            var memoryStream = new MemoryStream();
            Serializer.Serialize(memoryStream, osdpInbound);
            var processedOsdp = memoryStream.ToArray();
            // count is the byte length of the protobuf body.
            var count = processedOsdp.Length;
            // The protobuf body is prefixed by a 2-byte big-endian length: 300 bytes gives "012C".
            var dataWithLength = new byte[] { (byte)(count >> 8), (byte)count }
                .Concat(processedOsdp);
            return dataWithLength.ToArray().toHexString();
        }

        #region Sensor Setting
        private static async Task<string> GetUpdateOSDPCommand(Reader reader)
        {
            if (reader.OsdpConfiguration != null)
            {
                // Install mode takes priority. After it, the optional flag chooses between
                // optional and enforced secure channel.
                var secureChannel = reader.isOsdpInstallMode ?
                    (byte)ReaderOSDPInstallMode.SecureChannelInstall :
                    reader.OsdpConfiguration.secureChannelOptional ? (byte)ReaderOSDPInstallMode.SecureChannelOptional : (byte)ReaderOSDPInstallMode.SecureChannelEnforce;

                // The fixed prefix is followed by one mode byte. Install mode false with the
                // optional flag set, for example, ends in SecureChannelOptional.
                return new byte[] { 0xff, 0x6C, 0x00, 0x00, 0x01, secureChannel }.toHexString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds exactly the same bytes as GetUpdateOSDPCommand for the same reader.
        /// </summary>
        public static async Task<string> GetSetOSDPCommand(Reader reader)
        {
            if (reader.OsdpConfiguration != null)
            {
                var secureChannel = reader.isOsdpInstallMode ?
                    (byte)ReaderOSDPInstallMode.SecureChannelInstall :
                    reader.OsdpConfiguration.secureChannelOptional ? (byte)ReaderOSDPInstallMode.SecureChannelOptional : (byte)ReaderOSDPInstallMode.SecureChannelEnforce;

                return new byte[] { 0xff, 0x6C, 0x00, 0x00, 0x01, secureChannel }.toHexString();
            }
            return string.Empty;
        }

        private static async Task<string> GetCustomOSDPCommand(Reader reader)
        {
            // A null payload makes Run drop this step.
            return null;
        }

        private static async Task<string> GetRestartHidReaderCommand(Reader reader)
        {
            // A fixed five-byte command. The reader's state does not change it.
            return new byte[] { 0xff, 0x6D, 00, 00, 00 }.toHexString();
        }

        private static async Task<string> GetCLICommand(Reader reader)
        {
            // ActionSerial must have the form "action:serial". A value without a colon throws on
            // the second part.
            if (!string.IsNullOrEmpty(reader.ActionSerial))
            {
                // Split is applied twice. With "a:b:c", action is "a" and serial is "b".
                var action = reader.ActionSerial.Split(':')[0];
                var serial = reader.ActionSerial.Split(':')[1];
                // The MAC bytes derived from the serial follow the command prefix in every branch.
                var macAddressHex = Utilities.Utility.GetMacFromSerial(serial).Array();
                Log.Info(nameof(ReaderConfigScript), action + " " + serial + " " + macAddressHex);
                byte[] bytes;
                // Serials longer than 8 characters also send characters 8 through 15, so they need
                // at least 16 characters. Any action other than the three named ones falls into
                // the last branch.
                if (serial.Length > 8)
                {
                    // The eight characters at offset 8 are converted to bytes and appended after
                    // the MAC.
                    var cctvBytes = serial.Substring(8, 8).Array();
                    Log.Info(nameof(ReaderConfigScript), "serial " + serial + " action " + action + " CCTV " + cctvBytes.toHexString());
                    if (action == "START_LOCATE")
                    {
                        // Each action picks its own three-byte prefix, followed by the MAC bytes
                        // and, here, the extra serial bytes.
                        bytes = new byte[] { 0xff, 0x7E, 0x21 }.Concat(macAddressHex).Concat(cctvBytes).ToArray();
                    }
                    else if (action == "STOP_LOCATE")
                    {
                        bytes = new byte[] { 0xff, 0x7E, 0x22 }.Concat(macAddressHex).Concat(cctvBytes).ToArray();
                    }
                    else if (action == "START_RSSI")
                    {
                        bytes = new byte[] { 0xff, 0x7e, 0x23 }.Concat(macAddressHex).Concat(cctvBytes).ToArray();
                    }
                    else {
                        bytes = new byte[] { 0xff, 0x7e, 0x25 }.Concat(macAddressHex).Concat(cctvBytes).ToArray();
                    }
                }
                else
                {
                    if (action == "START_LOCATE")
                    {
                        // Serials of eight characters or fewer send only the prefix and the MAC
                        // bytes.
                        bytes = new byte[] { 0xff, 0x7e, 0x21 }.Concat(macAddressHex).ToArray();
                    }
                    else if (action == "STOP_LOCATE")
                    {
                        bytes = new byte[] { 0xff, 0x7e, 0x22 }.Concat(macAddressHex).ToArray();
                    }
                    else if (action == "START_RSSI")
                    {
                        bytes = new byte[] { 0xff, 0x7E, 0x23 }.Concat(macAddressHex).ToArray();
                    }
                    else
                    {
                        bytes = new byte[] { 0xff, 0x7e, 0x25 }.Concat(macAddressHex).ToArray();
                    }
                }

                // The chosen bytes are converted back to a hex string, like every other payload.
                return bytes.toHexString();
            }
            // Without ActionSerial the reader's CLI command (Reader.CLICommand, as TelnetPage and
            // ReaderOsdpPage set it) is sent; with neither, null, and the step is not sent.
            return string.IsNullOrEmpty(reader.CLICommand) ? null : reader.CLICommand;
        }


        private static async Task<string> GetPowerCycleRModuleCommand(Reader reader)
        {
            // Empty data makes checkBeforeRun-based steps still eligible, but Run skips nothing
            // here except null payloads.
            return string.Empty;
        }

        private static async Task<string> EnterUniversalCommand(Reader reader)
        {
            // A fixed three-byte command. configUniversal sends it only when isEnterUniversal
            // passes.
            return new byte[] { 0xff, 0xc8, 0x00 }.toHexString();
        }

        #endregion //Sensor Setting
    }
}
