using System;
using System.IO;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Services;
using ProtoBuf;

namespace com.cyrodor.Access.BL.Models
{
    /// <summary>
    /// Sends configuration commands to a reader and reboots it (used by ReaderOsdpPage). The
    /// sends hand on to the reader service, as TelnetPage and ReaderServicePage send theirs.
    /// </summary>
    public class PelririoConfigurator
    {
        private const string TAG = nameof(PelririoConfigurator);

        public static PelririoConfigurator Instance { get; } = new PelririoConfigurator();

        /// <summary>
        /// The CLI command that writes an exported OSDP configuration (Session.buildOsdpConfig's
        /// form) to a reader: the write-OSDP-config command followed by the data. Empty when the
        /// data is not an OSDP configuration.
        /// </summary>
        public static string buildOsdpConfigForUpdate(string osdpConfig)
        {
            try
            {
                var bytes = osdpConfig.toBytes();
                if (bytes == null || bytes.Length < 2 || ((bytes[0] << 8) | bytes[1]) != bytes.Length - 2)
                {
                    return string.Empty;
                }
                Serializer.Deserialize<OSDPConf>(new MemoryStream(bytes, 2, bytes.Length - 2));
                return STICKER.BLE_WRITE_OSDP_CONFIG + osdpConfig;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, nameof(buildOsdpConfigForUpdate), e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends the reader's CLICommand and reboots it.
        /// </summary>
        public Task<PelririoTransportContext<string>> sendCLICommandAndReboot(Reader reader, Action<PelririoConfigContext> handleState, ulong sessionId)
        {
            return ServiceLocator.get<IReaderService>().sendCLICommandAndReboot(reader, handleState, sessionId);
        }

        /// <summary>
        /// Sends the command and, once it succeeded, reboots the reader so that it takes the new
        /// configuration. The command's result is returned.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> sendPelririoCommandAndReboot(Reader reader, PelririoOsdpConfig command, Action<PelririoConfigContext> handleState, ulong sessionId)
        {
            var result = await command.send(handleState, sessionId);
            if (result != null && result.isSuccess)
            {
                await ServiceLocator.get<IReaderService>().reboot(reader, handleState, sessionId);
            }
            return result;
        }
    }
}
