using AccessControl;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Utils;

namespace com.cyrodor.Access.BL.Managers.Helper
{
    /// <summary>
    /// The signed credential data of a v2 open-door request (CredentialCommand.credentialData and
    /// credentialDataSignature).
    /// </summary>
    public static class CredentialUtils
    {
        /// <summary>
        /// The credential's stored card data (hex, spaces ignored) as bytes; null when it has
        /// none.
        /// </summary>
        public static byte[] GenerateSABREV2ProtoData(BuildingAccess ba, Reader reader)
        {
            return HexConverter.HexToByteArray(ba.CardInfo?.Replace(" ", ""));
        }

        /// <summary>
        /// AES-CMAC of the credential data under the reader's transport key (the card system key
        /// diversified by the reader serial), so only that reader accepts it.
        /// </summary>
        public static byte[] GenerateSABREV2ProtoDataSignature(BuildingAccess ba, Reader reader)
        {
            var data = GenerateSABREV2ProtoData(ba, reader) ?? new byte[0];
            var transportKey = ReaderManagerHelper.getTransportKey(ba.CardSystem.AesKey, reader.Serial);
            return ReaderManagerHelper.CMac16(transportKey.toBytes(), data);
        }
    }
}
