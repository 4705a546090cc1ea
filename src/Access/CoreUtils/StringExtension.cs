using System;
using System.Globalization;
using System.Linq;

namespace com.cyrodor.Access.CoreUtils
{
    /// <summary>
    /// Conversions of the server's text values.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// True when the text is a number, e.g. "42" or "-1.5". Null or empty text is not.
        /// </summary>
        public static bool IsNumeric(this string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            double number;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// The server sends booleans as "T"/"F" (see Base.toJson); "true"/"false" and "1"/"0" are
        /// read as well, in any case. Any other text is false.
        /// </summary>
        public static bool ToBoolean(this string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            var text = value.Trim();
            return string.Equals(text, "T", StringComparison.OrdinalIgnoreCase)
                || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase)
                || string.Equals(text, "1", StringComparison.Ordinal);
        }

        /// <summary>
        /// "0A1B" gives { 0x0A, 0x1B }. Throws FormatException on an odd length or a non-hex digit.
        /// </summary>
        public static byte[] HexStringToByteArray(this string hex)
        {
            if (hex.Length % 2 != 0) throw new FormatException("Invalid HEX length: " + hex);
            return Enumerable.Range(0, hex.Length / 2)
                .Select(i => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture))
                .ToArray();
        }
    }
}
