using System;
using System.Linq;
using System.Text;
using com.cyrodor.wallet.authV2.Utils;

namespace AccessControl
{
    /// <summary>
    /// Hex text for reader commands. The plain conversions hand on to the wallet SDK's Classes
    /// (lower-case byte pairs, UTF-8 text); the forms it lacks are written here.
    /// </summary>
    public static class HexConverter
    {
        public static string ToHex(byte[] bytes)
        {
            return Classes.EncodeHex(bytes);
        }

        public static string ToHex(bool value)
        {
            return Classes.EncodeHex(value);
        }

        public static string ToHex(sbyte value)
        {
            // One byte, two digits: -1 gives "FF".
            return ((byte)value).ToString("X2");
        }

        public static string ToHex(int value)
        {
            return Classes.ToHex(value);
        }

        public static string ToHex(ushort value)
        {
            return Classes.ToHex(value);
        }

        public static string ToHex(long value)
        {
            return Classes.ToHex(value);
        }

        public static string ToHex(string value)
        {
            return Classes.ToHex(value);
        }

        public static string TextToHex(string value)
        {
            return Classes.ToHex(value);
        }

        public static byte[] HexToByteArray(string hex)
        {
            return Classes.DecodeHex(hex);
        }

        public static string ByteArrayToString(byte[] bytes, int offset, int count)
        {
            return Classes.EncodeHex(bytes.Skip(offset).Take(count).ToArray());
        }

        /// <summary>
        /// Dash-separated upper-case byte pairs, e.g. "AA-BB-CC"; null gives an empty string.
        /// </summary>
        public static string BytesAsHEX(byte[] bytes)
        {
            return bytes == null ? string.Empty : BitConverter.ToString(bytes);
        }

        /// <summary>
        /// The UTF-8 bytes of the text as contiguous hex.
        /// </summary>
        public static string BytesAsHEX(string text)
        {
            return Classes.EncodeHex(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>
        /// A 16-bit value as four hex digits, high byte first.
        /// </summary>
        public static string int16AsHEX(ushort value)
        {
            return value.ToString("X4");
        }
    }
}
