using System;
using System.Globalization;
using System.Text;

namespace Cyteno.Core.Extensions
{
    public static class Hex
    {
        /// <summary>
        /// Lowercase, two digits per byte: {0x0A, 0xFF} gives "0aff".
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

        public static byte[] HexDecode(this string hex)
        {
            // Null or empty input returns null rather than an empty array.
            if (!hex.IsNullOrEmpty())
            {
                if (hex.Length % 2 != 0)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid HEX format: {0}", hex));
                }

                var output = new byte[hex.Length / 2];

                for (int i = 0; i < output.Length; i++)
                {
                    // Non-hex characters make byte.Parse throw FormatException.
                    output[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }

                return output;
            }
            return null;
        }
    }
}
