using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;
using com.cyrodor.Access.Models.ModelsExtension;
using AccessControl;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// The data builders, after-write checks and link steps of the configuration script that its
    /// steps and Run call.
    /// </summary>
    public static partial class ReaderConfigScript
    {
        #region Link

        private static async Task ConnectForConfig(Reader reader, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var bleParams = new BLEParams(
                STICKER.BLE_ADVERTISEMENT_SERVICE_UUID,
                "7a420001-3285-3812-84f2-4524897cdcba",
                "7a420003-3285-3812-84f2-4524897cdcba",
                "7a420002-3285-3812-84f2-4524897cdcba",
                "7a420004-3285-3812-84f2-4524897cdcba");
            bleParams.PeripheralUUID = reader.PeripheralKey;
            await PelririoDeviceCommProvider.Session.ConnectAsync(bleParams);
            reader.IsConnecting = true;
        }

        private static async Task DisconnectForConfig(Reader reader)
        {
            await ReaderConnector.Instance.DisconnectAsync();
            reader.IsConnecting = false;
        }

        /// <summary>
        /// The result a failed run reports: the code it failed with, the exception's message and the
        /// last answer the reader gave.
        /// </summary>
        private static ConfigResult CreateErrorResult(Reader reader, Exception exp, ConfigResultCode code, BLEOutputParams output)
        {
            var result = new ConfigResult
            {
                Code = code,
                MessageCode = exp?.Message,
                DecryptedDataHexStr = output?.DecryptedDataHexStr ?? string.Empty
            };
            result.errorCode = result.GetErrorCodes();
            return result;
        }

        #endregion

        #region Checks

        private static bool isEcoBadgeSupport(Reader reader) => reader.IsSupportEcoBadge();

        private static void checkAfterRunLeasingUUID(Reader reader, BLEOutputParams output)
        {
            if (output.Result == ConfigResultCode.NOT_SUPPORT)
            {
                // A reader that takes no leashing UUID cannot leash.
                reader.LeashingEnable = false;
            }
        }

        #endregion

        #region Data builders

        /// <summary>
        /// Text as the hex of its UTF-8 bytes, the form one-command readers take.
        /// </summary>
        private static string getOneCommandRawData(string text)
        {
            return HexConverter.BytesAsHEX(text ?? string.Empty);
        }

        private static string getNameHex(string name)
        {
            return HexConverter.BytesAsHEX(name ?? string.Empty);
        }

        /// <summary>
        /// Hex data after its byte count (2 bytes, high first).
        /// </summary>
        private static string getDataWithLength(string hex)
        {
            hex = hex ?? string.Empty;
            return HexConverter.int16AsHEX((ushort)(hex.Length / 2)) + hex;
        }

        /// <summary>
        /// Text after its header, both after their byte count (2 bytes, high first): the legacy
        /// Wi-Fi form, e.g. header 3 for the password.
        /// </summary>
        private static string getDataWithLength(string text, byte[] header)
        {
            var bytes = header.Concat(System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty)).ToArray();
            return HexConverter.int16AsHEX((ushort)bytes.Length) + HexConverter.ToHex(bytes);
        }

        private static string GetEnterpriseWifiCert(byte[] cert)
        {
            if (cert == null || cert.Length == 0)
            {
                return string.Empty;
            }
            return getDataWithLength(HexConverter.ToHex(cert));
        }

        private static async Task<string> doGetAndAllocateWifiMACAddress(Reader reader)
        {
            return await Platform.ManagerRegistry.Readers.AllocateWifiMacAddress(reader.DeviceId);
        }

        public static async Task<string> GetAuthenToken(Reader reader)
        {
            var authenToken = reader.AuthenToken;

            if (reader.IsSupportWifiOneCommand())
            {
                return getOneCommandRawData(authenToken);
            }
            return getDataWithLength(getOneCommandRawData(authenToken));
        }

        /// <summary>
        /// The server's configuration for the reader (its certificate key), fetched first.
        /// </summary>
        public static async Task<string> GetServerCertKey(Reader reader)
        {
            await retrieveServerConfig(reader);
            if (string.IsNullOrEmpty(reader.ServerConfig))
            {
                return string.Empty;
            }
            if (reader.IsSupportWifiOneCommand())
            {
                return getOneCommandRawData(reader.ServerConfig);
            }
            return getDataWithLength(getOneCommandRawData(reader.ServerConfig));
        }

        public static async Task<string> ResetWifi(Reader reader)
        {
            return STICKER.BLE_WRITE_WIFI_CONFIG + getDataWithLength(string.Empty, new byte[] { (byte)HexHeaderType.WifiReset });
        }

        public static async Task<string> WifiReboot(Reader reader)
        {
            return STICKER.BLE_WRITE_WIFI_CONFIG + getDataWithLength(string.Empty, new byte[] { (byte)HexHeaderType.WifiReboot });
        }

        /// <summary>
        /// The outputs of an inline IoT module, as a bitmask of their numbers (4 bytes, low first).
        /// </summary>
        public static async Task<string> BuildSensorOutputData(Reader reader)
        {
            if (reader.InLineIotModuleOutput == null || reader.InLineIotModuleOutput.Count == 0)
            {
                return string.Empty;
            }
            uint bitmask = 0;
            foreach (var output in reader.InLineIotModuleOutput)
            {
                bitmask |= 1u << output;
            }
            return bitmask.ToHexString();
        }

        /// <summary>
        /// The one-command configuration: each step of the legacy script this one-command script
        /// replaces puts its data into the reader's configuration, which is then sent at once.
        /// </summary>
        public static async Task<string> BuildOnceSubmitData(Reader reader)
        {
            if (reader.OneConfigData == null)
            {
                return string.Empty;
            }
            var type = (ReaderConfigType)reader.configType;
            foreach (var legacyType in CONFIG_MIGRATION_MAPPING.Where(m => m.Value == type).Select(m => m.Key))
            {
                foreach (var step in GetScript(legacyType).Where(s => s.ReaderConfig == reader && s.ReaderValidWithStep && ONE_COMMAND_MAPPING.Any(m => m.ConfigurationTag == s.ConfigurationTag)))
                {
                    var data = await step.DataRetriever(reader);
                    if (!string.IsNullOrEmpty(data))
                    {
                        buildOneCommandData(step, data);
                    }
                }
                break;
            }
            return serialize(reader.OneConfigData);
        }

        /// <summary>
        /// The Wi-Fi one-command configuration: the Wi-Fi steps of the script put their data into
        /// the reader's Wi-Fi configuration, which is sent at once and kept on the reader when the
        /// write succeeds (checkAfterRunWifiOneCommand).
        /// </summary>
        public static async Task<string> BuildWifiOneSubmitData(Reader reader)
        {
            if (reader.WifiOneConfigData == null)
            {
                return string.Empty;
            }
            var type = (ReaderConfigType)reader.configType;
            if (CONFIG_READER_STEPS.ContainsKey(type))
            {
                foreach (var step in GetScript(type).Where(s => s.ReaderConfig == reader && s.ReaderValidWithStep && WIFI_COMMAND_MAPPING.ContainsKey(s.ConfigurationTag)))
                {
                    var data = await step.DataRetriever(reader);
                    if (!string.IsNullOrEmpty(data))
                    {
                        buildWifiOneCommandData(step, data);
                    }
                }
            }
            wifiOneConfigData = reader.WifiOneConfigData;
            return serialize(wifiOneConfigData);
        }

        private static string serialize<T>(T message)
        {
            using (var memoryStream = new MemoryStream())
            {
                Serializer.Serialize(memoryStream, message);
                return HexConverter.ToHex(memoryStream.ToArray());
            }
        }

        #endregion
    }
}
