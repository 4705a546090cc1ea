using Cyteno.Core.Extensions;

namespace Firmware
{
    /// <summary>
    /// Hex text of bytes, for logs and for commands written as hex.
    /// </summary>
    public static class ByteEncoder
    {
        public static string encode(byte[] data)
        {
            return data.HexEncode();
        }

        public static byte[] decode(string hex)
        {
            return hex.HexDecode();
        }
    }
}
