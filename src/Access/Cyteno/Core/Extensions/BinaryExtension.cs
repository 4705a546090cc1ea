using System;

namespace Cyteno.Core.Extensions
{
    public static class BinaryExtension
    {
        /// <summary>
        /// The bytes as an unsigned number, most significant byte first (at most the last four
        /// bytes count); null or empty gives 0.
        /// </summary>
        public static uint toUInt(this byte[] bytes)
        {
            uint value = 0;
            if (bytes == null)
            {
                return value;
            }
            foreach (var b in bytes)
            {
                value = (value << 8) | b;
            }
            return value;
        }

        /// <summary>
        /// The number in binary digits, padded with zeros on the left to at least width digits:
        /// 5 with width 8 gives "00000101".
        /// </summary>
        public static string toBinaryString(this uint value, int width)
        {
            return Convert.ToString(value, 2).PadLeft(width, '0');
        }
    }
}
