/*
 * Static helpers for reader work. They derive a reader's transport key as the AES-CMAC of its
 * serial, send a fixed LF command in SwitchToMain, send a door-open request built by
 * OpenDoorRequestHelper and map the reply to an OpenResult, and read firmware versions into the
 * reader. Each LF routine pairs ReaderSessionHelper.BeginLF with EndLF in a finally block, so the
 * session ends on success, failure or exception; in ReadPelririoInfoHelper this happens only when
 * the context asks for disconnect. Reader records are written back through ManagerRegistry.Readers
 * under a one-permit semaphore, so concurrent persists run one at a time. BuildProtoBufData is the
 * encoder OpenDoorRequestHelper uses for its protobuf requests.
 */
using System.Runtime.CompilerServices;
using System;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Utils;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Plugin.BLE.Abstractions.Contracts;
using Cyrodor.ZalleRix.CardSimLib.Card;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.Helper
{
    public static partial class ReaderManagerHelper
    {
        private const string TAG = nameof(ReaderManagerHelper);
        public const string DEFAULT_S_A_B_R_KEY = "00000000000000000000000000000000";
        /// <summary>
        /// Has one permit. persistReaderToLocalDb waits on it, so concurrent writes of reader
        /// records run one at a time.
        /// </summary>
        private static SemaphoreSlim locker = new SemaphoreSlim(1, 1);

        public static bool isSupportPki(CardFormatType cardType, Reader sensor)
        {
            // True only for a PKI card type on a reader that is not v4.
            return cardType.Type.Equals(Cyrodor.ZalleRix.CardSimLib.Card.CardType.PKI) && !sensor.isV4();
        }

        /// <summary>
        /// AES-CMAC from BouncyCastle. The tag is always 16 bytes, the AES block size, and the key
        /// must be 16, 24 or 32 bytes long.
        /// </summary>
        public static byte[] CMac16(byte[] key, byte[] data)
        {
            byte[] array = new byte[16];
            var cMac = new Org.BouncyCastle.Crypto.Macs.CMac(new Org.BouncyCastle.Crypto.Engines.AesFastEngine());
            var param = new Org.BouncyCastle.Crypto.Parameters.KeyParameter(key);
            cMac.Init(param);
            cMac.BlockUpdate(data, 0, data.Length);
            cMac.DoFinal(array, 0);
            return array;
        }

        public async static Task<string> GetTransportKeyWithoutLength(Reader reader)
        {
            // A reset reader keeps the default key. Otherwise its card system is loaded, and the
            // key is derived from that system's AES key and the reader serial.
            string result = DEFAULT_S_A_B_R_KEY;
            if (!reader.IsReset)
            {
                var sas = await ManagerRegistry.CardSystems.GetAsync(reader.CardSystemID);
                result = getTransportKey(sas.AesKey, reader.Serial);
            }

            return result;
        }

        public static string getTransportKey(string aesKey, string serial)
        {
            // The default key is passed through unchanged instead of being used as a MAC key. Any
            // other key yields the 16-byte CMAC of the serial bytes under it, as hex.
            if (aesKey == DEFAULT_S_A_B_R_KEY)
            {
                return aesKey;
            }

            return (CMac16(aesKey.toBytes(), serial.toBytes())).toHexString();
        }

        public async static Task<bool> SwitchToMain(Reader reader)
        {
            var lfContext = new LfRequestContext(reader)
            {
                sendInitPackage = true,
                sendDisconnect = false,
                waitForResponse = true,
                isLeashingService = false,
                cardType = wallet.authV2.Models.Card.CardType.SafeProx,
                technology = wallet.authV2.Models.Card.Technology.Mifare,
                connectedDevice = reader.uuid,
                guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(reader.uuid)
            };

            try
            {
                // The PELRIRIO exchanger must be initialised for this reader before the LF session
                // begins.
                await SessionState.GetInstance().GetPelririoEngine().InitPelririoExchanger(reader, reader.uuid, false);
                await ReaderSessionHelper.BeginLF(lfContext, reader);
                // The first request sends the init package and keeps the link. The flags are
                // flipped after BeginLF, so the command itself skips the init package and asks for
                // disconnect.
                lfContext.sendDisconnect = true;
                lfContext.sendInitPackage = false;
                // Three attempts are made. Any non-null reply counts as success whatever its
                // status, any exception gives false, and finally still runs EndLF.
                var transportResult = await ReaderSessionHelper.SendLFCommand(lfContext, "FF9900000100", 3, false);
                return transportResult != null;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                await ReaderSessionHelper.EndLF(lfContext);
            }
        }

        private static async Task persistReaderToLocalDb(Reader reader, string bleGuid, bool isLeashing)
        {
            await locker.WaitAsync();
            try
            {
                // A reader with PeripheralId 9 gets a HelperIdentifier: bleGuid, or its own
                // Identifier when bleGuid is empty. Its Identifier is cleared if it ends with that
                // value, and PeripheralId is set to -1, so a later call takes another branch.
                if (reader.PeripheralId == 9)
                {
                    if (!bleGuid.IsNullOrEmpty())
                        reader.HelperIdentifier = bleGuid;
                    else
                        reader.HelperIdentifier = reader.Identifier;

                    if (reader.Identifier != null && reader.Identifier.EndsWith(reader.HelperIdentifier))
                        reader.Identifier = "";

                    reader.PeripheralId = -1;
                    LogInfo("persitReaderToLocalDb helper, HelperIdentifier = " + reader.HelperIdentifier);
                }
                else if (reader.IsAdvertiseByAntenna() & isLeashing)
                {
                    // In the antenna-advertised leashing branch, a non-empty bleGuid becomes the
                    // MasterIdentifier and clears an Identifier that ends with it.
                    if (!bleGuid.IsNullOrEmpty())
                    {
                        reader.MasterIdentifier = bleGuid;

                        if (reader.Identifier != null && reader.Identifier.EndsWith(bleGuid))
                            reader.Identifier = "";
                    }
                }
                else
                {
                    // Every other reader takes a non-empty bleGuid as its Identifier; an empty one
                    // leaves the Identifier unchanged.
                    if (!bleGuid.IsNullOrEmpty())
                        reader.Identifier = bleGuid;
                }

                // UpdateResponseMode runs before Set, which stores the reader with the identifier
                // changes above.
                ManagerRegistry.Readers.UpdateResponseMode(reader, bleGuid);

                await ManagerRegistry.Readers.Set(reader);
            }
            finally
            {
                // Released in finally, so a failed store does not leave the semaphore held and
                // block later persists.
                locker.Release();
            }
        }

        public static bool IsETHS(Reader reader)
        {
            // Ordinal, case-sensitive equality with the UUID minus its hyphens, so the
            // advertisement must be the same 32 characters in the same case.
            return string.Equals(reader.Advertisement, "3420d81a-af2c-11e5-bf7f-feff819cdc9f".Replace("-", ""));
        }

        /// <summary>
        /// Opens the door over an LF session: the open request for this credential and reader
        /// (OpenDoorRequestHelper.Build, stamped now) is sent once the session begins, and the
        /// reader's status word decides the result. The session always ends.
        /// </summary>
        public static async Task<com.cyrodor.Access.Helper.Models.AuthenticationResult> AccessLfHelper(BuildingAccess ba, Reader reader, OpenDoorType openType, LfRequestContext lfContext)
        {
            var openResult = OpenResult.Fail;
            try
            {
                // A failed BeginLF gives Connect without sending anything; EndLF still runs.
                if (await ReaderSessionHelper.BeginLF(lfContext, reader))
                {
                    var request = OpenDoorRequestHelper.Build(ba, reader, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                    // The request is stamped with the current Unix time in milliseconds, and
                    // BleFailedAttempts sets how many tries the send gets.
                    var response = await ReaderSessionHelper.SendLFCommand(lfContext, request, com.cyrodor.Access.Models.Configuration.Get().BleFailedAttempts);
                    // A reply with no error status is a granted access; a refused status word is
                    // a denial, and no reply at all a failure.
                    if (response != null)
                        openResult = response.isSuccess && response.Error == null ? OpenResult.Success : OpenResult.ACCESS_DENIED;
                }
                else
                {
                    openResult = OpenResult.Connect;
                }
            }
            catch (Exception ex)
            {
                LogInfo("AccessLfHelper failed: " + ex.Message);
                // Timeouts and cancellations report Timeout; every other exception reports Fail.
                openResult = ex is TimeoutException || ex is OperationCanceledException ? OpenResult.Timeout : OpenResult.Fail;
            }
            finally
            {
                await ReaderSessionHelper.EndLF(lfContext);
            }

            LogInfo($"AccessLfHelper {openType}: {openResult}");
            return new com.cyrodor.Access.Helper.Models.AuthenticationResult(new OpenDoorResult(openResult, reader.GetName()), reader)
            {
                // The report records success only for OpenResult.Success, tagged as LF with the
                // open-door action.
                BuildingAccess = ba,
                ReportInfo = new AccessReportInfo(openResult == OpenResult.Success, "LF", ReaderManager.ACTION_OPEN_DOOR, openResult: openResult)
            };
        }

        /// <summary>
        /// The request as a BLE APDU (hex) whose payload is the protobuf encoding of data.
        /// </summary>
        public static string BuildProtoBufData<T>(ApduCmd cmd, T data) where T : ProtoBuf.IExtensible
        {
            return global::Firmware.ApduHelper.makeBleApduCommand(cmd, ProtoSerializer.Serialize(data)).toHexString();
        }

        /// <summary>
        /// A reader response mode as the server stores it (Reader.CONFIG_MODE): its byte value as
        /// text, e.g. VIBRATE | REPORT_ACCESS gives "5".
        /// </summary>
        public static string getResponse(ResponseUIType response)
        {
            return ((byte)response).ToString();
        }

        /// <summary>
        /// Reads the reader's versions over LF (GetSensorVersion) and keeps them on it:
        /// SensorVersion, and Version (HasHardwareInfo) from the master chip's app version. The
        /// session is begun when the context asks for the init package and ended when it asks
        /// for the disconnect; failedAttempts tries are made (one when it is 0 or less). With
        /// persist, a reader that answered is stored under the connected identifier. Errors are
        /// returned as a failed context unless throwTransportException is set.
        /// </summary>
        public static async Task<PelririoTransportContext<Nothing>> ReadPelririoInfoHelper(Reader reader, LfRequestContext lfContext,
            int failedAttempts, bool throwTransportException, bool persist)
        {
            var isSuccess = false;
            try
            {
                // Without sendInitPackage, BeginLF is skipped. A failed BeginLF returns a failed
                // context, and the finally block still ends the session when sendDisconnect is
                // set.
                if (lfContext.sendInitPackage && !await ReaderSessionHelper.BeginLF(lfContext, reader))
                {
                    LogInfo("ReadPelririoInfoHelper: BeginLF failed");
                    return new PelririoTransportContext<Nothing>(false, lfContext.enableDESFire);
                }

                var command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.GetSensorVersion).toHexString();
                var response = await ReaderSessionHelper.SendLFCommand(lfContext, command, failedAttempts);
                if (response != null && response.isSuccess && response.Error == null && response.data?.Length >= 2)
                {
                    // The last two bytes of the reply are dropped before protobuf decoding, so a
                    // 10-byte reply gives an 8-byte payload and a 2-byte reply an empty one.
                    var payload = new byte[response.data.Length - 2];
                    System.Array.Copy(response.data, payload, payload.Length);
                    var sensorVersion = ProtoBuf.Serializer.Deserialize<SensorVersion>(new System.IO.MemoryStream(payload));
                    reader.SensorVersion = sensorVersion;
                    var appVersion = sensorVersion.Master?.appVersion;
                    if (appVersion != null)
                    {
                        // Version is built from Major, Minor and buildNumber cast to int. When
                        // there is no master app version, the previous Version stays in place.
                        reader.Version = new Version((int)appVersion.Major, (int)appVersion.Minor, (int)appVersion.buildNumber);
                    }
                    isSuccess = true;
                }

                // Only a reader that answered is stored, under the connected device identifier and
                // with the context's leashing flag.
                if (isSuccess && persist)
                {
                    await persistReaderToLocalDb(reader, lfContext.connectedDevice, lfContext.isLeashingService);
                }
            }
            catch (Exception ex) when (!throwTransportException)
            {
                // With throwTransportException set, the filter does not catch, so the exception
                // leaves the method after finally runs. The early return on a BeginLF failure does
                // not depend on that flag.
                LogInfo("ReadPelririoInfoHelper failed: " + ex.Message);
            }
            finally
            {
                if (lfContext.sendDisconnect)
                {
                    await ReaderSessionHelper.EndLF(lfContext);
                }
            }

            LogInfo($"ReadPelririoInfoHelper: {isSuccess}, version {reader.Version}");
            // In both outcomes the returned context carries enableDESFire from the request
            // context.
            return new PelririoTransportContext<Nothing>(isSuccess, lfContext.enableDESFire);
        }

        private static void LogInfo(string message)
        {
            Log.Debug(TAG, message);
        }
    }
}
