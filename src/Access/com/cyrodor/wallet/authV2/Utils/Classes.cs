using System;
using System.Linq;
using System.Text;
using System.Globalization;
namespace com.cyrodor.wallet.authV2.Utils
{
    /// <summary>
    /// General purpose classes.
    /// </summary>
    public static class Classes
    {
        /// <summary>
        /// Tag for debug.  
        /// </summary>
        public const string TAG = "[com.cyrodor.Access.Utils.Classes]";
        /// <summary>
        /// Ratio from meter to degree.
        /// </summary>
        private const double METER_RATIO = 0.000008998719243599958;

        /// <summary>
        /// Parses a hex encoded string into a byte array.
        /// </summary>
        /// <param name="hex">A 
        /// <cref ref="System.String"/> represented hex number.</param>
        /// <returns>
        /// A 
        /// <cref ref="System.Array"/> represented the hex number.</returns>
        public static byte[] DecodeHex(string hex)
        {
            // Null means the input was null or empty.
            byte[] retVal = null;
            if (!string.IsNullOrEmpty(hex))
            {
                try
                {
                    // Spaces are stripped first, so "0A 1B" and "0A1B" both decode to { 0x0A, 0x1B
                    // }.
                    hex = hex.Replace(" ", "");

                    // Takes every even index as the start of a two-character pair. "0A1B" reads
                    // "0A" at 0 and "1B" at 2.
                    retVal = Enumerable.Range(0, hex.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                    .ToArray();
                }
                catch (Exception e)
                {
                    // Format errors from Convert.ToByte and Substring reach the caller here.
                    throw e;
                }
            }
            else
            {
                return null;
            }
            return retVal;
        }

        /// <summary>
        /// Encodes a byte array into a hex encoded String.
        /// </summary>
        /// <param name="bytes">A 
        /// <cref ref="System.Array"/> represented the hex number.</param>
        /// <returns>A 
        /// <cref ref="System.String"/> represented hex encoded number.
        /// </returns>
        public static string EncodeHex(byte[] bytes)
        {
            // Null and empty arrays both yield an empty string, never null.
            if ((bytes != null) && (bytes.Length > 0))
            {
                StringBuilder hexString = new StringBuilder(bytes.Length * 2);
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Lower-case with two digits per byte: { 0x0A, 0xFF } gives "0aff".
                    hexString.AppendFormat("{0:x2}", bytes[i]);
                }
                return hexString.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        public static string EncodeHex(int intData)
        {
            // Uses the platform's byte order. On little-endian hardware 1 gives "01000000".
            var intByte = BitConverter.GetBytes(intData).ToArray();
            return EncodeHex(intByte);
        }

        public static string EncodeHex(bool boolData)
        {
            // A bool is one byte, so true gives "01" and false gives "00".
            var intByte = BitConverter.GetBytes(boolData).ToArray();
            return EncodeHex(intByte);
        }

        public static string NegativeToHex(long TxPower)
        {
            if (TxPower < 0)
            {
                // Keeps the low eight bits of the two's complement form, so -59 gives "c5".
                return EncodeHex(new byte[]{ (byte)(TxPower & 0xFF) });
            }
            else
            {
                // Only the low byte is kept, so a value above 255 is truncated. For example, 256
                // gives "00".
                return EncodeHex(new byte[]{ (byte)TxPower });
            }
        }

        public static string ToFullLocation(double latitude, double longitude)
        {
            // Numbers are formatted with the invariant culture, so the decimal separator is always a
            // dot.
            return "@"
              + latitude.ToString(CultureInfo.InvariantCulture)
              + "," + longitude.ToString(CultureInfo.InvariantCulture) + ",0z";
        }

        /// <summary>
        /// Converts a byte array from index to length to a text. According to
        /// Windows-1252 standard.
        /// </summary>
        /// <param name="bytes">Input byte array.</param>
        /// <param name="index">Starting index.</param>
        /// <param name="length">Length of byte beginning from index.
        /// </param>
        /// <returns>String decoded from byte array.</returns>
        public static string ToText(byte[] bytes, int index, int length)
        {
            // Code page 1252 must be available to the runtime, or GetEncoding throws.
            return Encoding.GetEncoding(1252).GetString(bytes, index, length);
        }

        public static int ToInt(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
              // int.MinValue marks a missing input, so callers must test for it before using the
              // value.
              return int.MinValue;
            }

            if (hex.Length > 8)
            {
              // Keeps only the last 8 digits: "1122334455" parses "22334455".
              hex = hex.Substring(hex.Length - 8);
            }

            try
            {
                // Eight digits with the top bit set wrap to negative: "FFFFFFFF" gives -1.
                return int.Parse(hex, NumberStyles.AllowHexSpecifier);
            }
            catch (Exception e)
            {
              throw e;
            }
        }

        // The value of 0.000008998719243599958
        // represents the ratio between degree and meter.

        // Converts a geo degree to its meter equivalent.
        public static double ToMeter(double degree)
        {
            // For example, 0.00009 degrees / 0.0000089987 comes to about 10 meters.
            return degree / METER_RATIO;
        }

        public static ushort ToUshort(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                // Unlike ToInt, an empty input gives 0, so it cannot be told apart from "0000".
                return 0;
            }

            if (hex.Length > 4)
            {
                // Keeps the last 4 digits: "ABCD1234" parses "1234".
                hex = hex.Substring(hex.Length - 4);
            }

            try
            {
                return ushort.Parse(hex, NumberStyles.AllowHexSpecifier);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static string ToHex(int value){
            // Upper case with at least two digits: 5 gives "05" and 300 gives "12C".
            return value.ToString("X2");
        }

        public static string ToHex(ushort value){
            return value.ToString("X2");
        }

        /// <summary>
        /// Converts a text to a hex encoded string.
        /// </summary>
        public static string ToHex(string value)
        {
            // A null input becomes "", so the result is an empty string.
            if (string.IsNullOrEmpty(value))
            {
                value = "";
            }
            return EncodeHex(Encoding.UTF8.GetBytes(value));
        }

        public static string ToHex(long value){
            // Eight bytes in platform byte order, so the output is always 16 hex characters.
            return EncodeHex(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Converts a integer value to its Two's complemented hex encoded 
        /// String.
        /// </summary>
        /// <param name="value">A hex number.</param>
        public static string TwosComplement(sbyte value)
        {
            // A negative sbyte prints as its own byte: -1 gives "FF" and -128 gives "80".
            return  value.ToString("X");
        }

        /// <summary>
        /// Xors any two byte arrays together.
        /// </summary>
        /// <param name="b1">The first byte array to xor.</param>
        /// <param name="b2">The second byte array to xor.</param>
        /// <returns>The result of xor between b1 and b2.</returns>
        public static byte[] Xor(byte[] b1, byte[] b2)
        {
            // The result is as long as the longer input. The tail of the longer array is copied
            // unchanged.
            int max = Math.Max(b1.Length, b2.Length);
            byte[] bt = new byte[max];

            for (int i = 0; i < max; i++)
            {
                if (i < b1.Length && i < b2.Length)
                {
                  bt[i] = (byte)(b1[i] ^ b2[i]);
                }
                else if (i < b1.Length)
                {
                  // Past the end of b2, bytes come from b1 unchanged; for example, {1,2,3} xor {1}
                  // gives {0,2,3}.
                  bt[i] = b1[i];
                }
                else
                {
                  bt[i] = b2[i];
                }
            }
            return bt;
        }
    }// End Classes
}
