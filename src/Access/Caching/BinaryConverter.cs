using System;
using System.Linq;
using System.Text;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace Caching
{
    public static class BinaryConverter
    {
        private const double ScaleFactor = 8.998719243599958e-06;

        public const string UtilsClassesTag = "[com.cyrodor.Access.Utils.Classes]";

        /// <summary>
        /// Convert an hex string into a bytes buffer
        /// </summary>
        /// <param name="hex">Hex string</param>
        /// <returns>bytes or null</returns>
        public static byte[] HexToBytes(string hex)
        {
            byte[] bytes;
            if (!hex.IsNullOrEmpty())
            {
                try
                {
                    hex = hex.Replace(StringPool.GetString05(), StringPool.GetString12());
                    // Takes every even index x and parses two characters, so "0A1B" gives { 0x0A,
                    // 0x1B }.
                    bytes = Enumerable.Range(0, hex.Length)
                        .Where(x => x % 2 == 0)
                        .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                        .ToArray();
                }
                catch (Exception e)
                {
                    // Any parse error is logged and turned into a null result.
                    Log.Privacy(StringPool.GetString13(), e.StackTrace);
                    bytes = null;
                }
            }
            else
            {
                return null;
            }
            return bytes;
        }

        /// <summary>
        /// Convert a bytes buffer to an hex string
        /// </summary>
        /// <param name="bytes">bytes</param>
        /// <returns>hex string</returns>
        public static string BytesToHex(byte[] bytes)
        {
            if (bytes != null && bytes.Length != 0)
            {
                StringBuilder builder = new StringBuilder(bytes.Length * 2);
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.AppendFormat(StringPool.GetString14(), bytes[i]);
                }
                return builder.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Convert the 4 first bytes of an integer into hex string
        /// </summary>
        /// <param name="value">Integer value</param>
        /// <returns>Corresponding hex string representation value</returns>
        public static string IntToHex(int value)
        {
            // BitConverter follows machine byte order, so on little-endian 1 becomes the bytes 01
            // 00 00 00.
            return BytesToHex(BitConverter.GetBytes(value).ToArray());
        }

		public static string BoolToHex(bool value)
		{
			return BytesToHex(BitConverter.GetBytes(value).ToArray());
		}

		/// <summary>
		/// Convert the first byte of a Long value into hex string
		/// </summary>
		/// <param name="value">Long value</param>
		/// <returns>Corresponding hex string representation value</returns>
		public static string LowByteToHex(long value)
		{
		    // Keeps only the lowest 8 bits, so 0x1234 gives the single byte 0x34.
		    byte[] bytes = { (byte) (value & 0xFF) };
			return BytesToHex(bytes);
		}

		public static string FormatPair(double latitude, double longitude)
		{
			return StringPool.GetString15() + latitude + StringPool.GetString16() + longitude + StringPool.GetString17();
		}

		/// <summary>
		/// Convert hex string value into an integer
		/// </summary>
		/// <param name="value">Hex string value</param>
		/// <returns>Integer</returns>
		public static int HexToInt(string value)
		{
			if(value.IsNullOrEmpty())
			{
				return Int32.MinValue;
			}
			// Only the last 8 hex digits are kept, so "123456789" is parsed as "23456789".
			if (value.Length > 8)
			{
				value = value.Substring(value.Length - 8);
			}
			try
			{
				return Int32.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
			}
			catch(Exception e)
			{
				Log.Error(StringPool.GetString13(), StringPool.GetString18() + e);
			}
		    return Int32.MinValue;
		}

		/// <summary>
		/// Divides by the constant, so 1.0 becomes about 111128.
		/// </summary>
		public static double Unscale(double value)
		{
			return value / ScaleFactor;
		}

		/// <summary>
		/// Convert a sub set of bytes to a string
		/// </summary>
		/// <param name="value">Bytes array</param>
		/// <param name="start">Start index</param>
		/// <param name="count">Number of bytes</param>
		/// <returns>A String</returns>
		public static string DecodeLatin1(byte[] value, int start, int count)
		{
			// The code page 1252 encoding must be available on the platform, or GetEncoding
			// throws.
			return System.Text.Encoding.GetEncoding(1252).GetString(value, start, count);
		}

		/// <summary>
		/// Convert a hex string into an unsigned short
		/// </summary>
		/// <param name="value">The hex string</param>
		/// <returns>unsigned short</returns>
		public static ushort HexToUShort(string value)
		{
			if (value.IsNullOrEmpty())
			{
				return 0;
			}
	        // Only the last 4 hex digits are kept; empty or unparsable input gives 0.
	        if (value.Length > 4)
			{
				value = value.Substring(value.Length - 4);
			}
			try
			{
				return UInt16.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
			}
			catch (Exception e)
			{
				Log.Error(StringPool.GetString13(), StringPool.GetString18() + e);
			}
		    return 0;
		}

		/// <summary>
		/// Convert an integer value into a string value
		/// </summary>
		/// <param name="value">The integer value</param>
		/// <returns>a string</returns>
		public static string FormatInt(int value)
		{
			return value.ToString(StringPool.GetString19());
		}

		/// <summary>
		/// Convert an unsigned short value into a string value
		/// </summary>
		/// <param name="value">The unsigned short value</param>
		/// <returns>a string</returns>
		public static string UShortToHex(ushort value)
		{
			return value.ToString(StringPool.GetString19());
		}

		/// <summary>
		/// Encode a string into a hex string value
		/// </summary>
		/// <param name="value">The string to be converted</param>
		/// <returns>A hex string representation of the string</returns>
		public static string StringToHex(string value)
		{
			if (value.IsNullOrEmpty())
			{
				value = StringPool.GetString12();
			}
			return BinaryConverter.BytesToHex(Encoding.UTF8.GetBytes(value));
		}

		/// <summary>
		/// Convert a long value into a hex string value
		/// </summary>
		/// <param name="value">The long value to be converted</param>
		/// <returns>A hex string representation of the long</returns>
		public static string EncodeLong(long value)
		{
			return BinaryConverter.BytesToHex(BitConverter.GetBytes(value));
		}

		public static string SByteToHex(sbyte value)
		{
			// Casting first reinterprets the bits, so -1 is formatted as 255.
			return ((byte)value).ToString(StringPool.GetString20());
		}

        /// <summary>
        /// Result has the longer length; bytes past the shorter array are copied unchanged.
        /// </summary>
        public static byte[] XorBytes(byte[] myData1, byte[] myData2)
        {
            int maxLength = Math.Max(myData1.Length, myData2.Length);

            byte[] output = new byte[maxLength];
            for (int i = 0; i < maxLength; i++)
            {
                if (i < myData1.Length && i < myData2.Length)
                {
                    output[i] = (byte)(myData1[i] ^ myData2[i]);
                }
                else if (i < myData1.Length)
                {
                    output[i] = myData1[i];
                }
                else
                {
                    output[i] = myData2[i];
                }
            }
            return output;
        }
    }
}
