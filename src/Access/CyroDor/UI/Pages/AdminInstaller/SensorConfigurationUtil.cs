using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// Builds the configuration packets of the reader information page's key programming and
    /// factory reset. A packet is the request type (1 byte), the command tag (2 bytes) and the
    /// request's data, as hex digits turned into bytes: the reader's serial for the nonce and reset
    /// requests, its transport key data (ReaderConfigScript) for the key requests.
    /// </summary>
    public static class SensorConfigurationUtil
    {
        /// <summary>
        /// The request that opens a configuration nonce with the reader.
        /// </summary>
        public static async Task<byte[]> getConfigPacket(Reader reader, int requestType, int commandType, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return build(requestType, commandType, await ReaderConfigScript.GetSerialData(reader));
        }

        /// <summary>
        /// The factory reset command sent once the nonce is active.
        /// </summary>
        public static async Task<byte[]> getFactoryResetCommand(Reader reader, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return build(ConstsRequest.SET_SENSOR_FACTORY_RESET_TYPE, Tags.TagFactoryReset, await ReaderConfigScript.GetSerialData(reader));
        }

        /// <summary>
        /// The factory reset packet of a reader without sensor version data (one exchange, no
        /// nonce); nonce, when given, is put before the serial.
        /// </summary>
        public static async Task<byte[]> generateReaderFactoryResetPacket(Reader reader, byte[] nonce)
        {
            var data = (nonce != null ? HexConverter.ToHex(nonce) : string.Empty) + await ReaderConfigScript.GetSerialData(reader);
            return build(ConstsRequest.SET_SENSOR_FACTORY_RESET_TYPE, Tags.TagFactoryReset, data);
        }

        /// <summary>
        /// The house key command sent after the nonce was activated (activatedReader is the reader
        /// that answered it; without an answer there is no command).
        /// </summary>
        public static async Task<byte[]> getHousekeyCommand(Reader reader, Reader activatedReader)
        {
            if (activatedReader == null)
            {
                return null;
            }
            return build(ConstsRequest.SET_SENSOR_FORCE_TYPE, Tags.TagHouseKey, await ReaderConfigScript.GetTransportKeyData(reader));
        }

        /// <summary>
        /// The whole key configuration of the reader in one packet.
        /// </summary>
        public static async Task<byte[]> generateReaderConfigPacket(Reader reader, int requestType, int commandType)
        {
            return build(requestType, commandType, await ReaderConfigScript.GetTransportKeyData(reader));
        }

        private static byte[] build(int requestType, int commandType, string dataHex)
        {
            var hex = HexConverter.ToHex((sbyte)requestType) + HexConverter.ToHex((ushort)commandType) + (dataHex ?? string.Empty);
            return HexConverter.HexToByteArray(hex);
        }
    }
}
