using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    /// <summary>
    /// Bytes fields of the firmware models are filled from the hex text the server sends (keys,
    /// card info, Wiegand data). Null or empty text gives no bytes.
    /// </summary>
    public static class ByteString
    {
        public static byte[] CopyFrom(string hex)
        {
            return hex.HexDecode();
        }
    }
}
