/*
 * Converts between bytes and hex text. HexEncode writes lowercase, and HexDecode parses either
 * case in pairs. The encode overloads write uppercase, either for a slice of an array or for a
 * list of frames joined by a separator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Cyteno.Core.Extensions
{
    public static class Hex
    {
        /// <summary>
        /// Lowercase, two digits per byte: {0x6D, 0x00} gives "6d00". A null array throws.
        /// </summary>
        public static string HexEncode(this byte[] source)
        {
            var builder = new StringBuilder(source.Length * 2);

            for (int i = 0, length = source.Length; i < length; i++)
            {
                builder.AppendFormat("{0:x2}", source[i]);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Example: "6D0a" gives {0x6D, 0x0A}.
        /// </summary>
        public static byte[] HexDecode(this string hex)
        {
            // Input that IsNullOrEmpty reports on gives null, not an empty array.
            if (!hex.IsNullOrEmpty())
            {
                if (hex.Length % 2 != 0)
                {
                    // An odd length cannot split into byte pairs, so it is rejected before
                    // parsing.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid HEX format: {0}", hex));
                }

                var output = new byte[hex.Length / 2];

                for (int i = 0; i < output.Length; i++)
                {
                    // A pair that is not hex makes byte.Parse throw FormatException.
                    output[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }

                return output;
            }
            return null;
        }

        /// <summary>
        /// Uppercase, two digits per byte: {0x6D, 0x00} gives "6D00".
        /// </summary>
        public static string encode(byte[] source)
        {
            return encode(source, 0, source.Length);
        }

        /// <summary>
        /// Uppercase hex of length bytes from offset on: {0x6D, 0x01, 0x02} from 1 for 2 gives "0102".
        /// </summary>
        public static string encode(byte[] source, int offset, int length)
        {
            // There is no range check, so an offset plus length past the array end throws
            // IndexOutOfRangeException partway through the loop.
            var builder = new StringBuilder(length * 2);

            for (int i = offset, end = offset + length; i < end; i++)
            {
                builder.AppendFormat("{0:X2}", source[i]);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Each frame in uppercase hex, each followed by the separator: {{0x01}, {0x90, 0x00}} gives
        /// "01,9000,".
        /// </summary>
        public static string encode(IList<byte[]> frames, char separator = ',')
        {
            // The separator follows every frame, the last included; an empty list gives an empty
            // string.
            var builder = new StringBuilder();

            foreach (var frame in frames)
            {
                builder.Append(encode(frame)).Append(separator);
            }

            return builder.ToString();
        }
    }
}
