using System;
using System.Linq;
namespace com.cyrodor.wallet.authV2.Utils
{
    /// <summary>
    /// Type extensions static classes.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Converts a hex string to a byte array
        /// </summary>
        /// <remarks>
        /// When given a null or an empty string this method will silently exit 
        /// returning null.
        /// </remarks>
        /// <param name="hex">
        /// A hex sting to convert to a byte array.
        /// </param>
        /// <returns>
        /// And array of bytes of the size of hex/2 encoded from the hex string
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// When hex is an odd length or contains non-hex characters.
        /// </exception>
        public static byte[] toBytes(this string hex)
        {
            // Same contract as Classes.DecodeHex: null or empty input gives null.
            try
            {
                return Classes.DecodeHex(hex);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Tranform a byte array to string
        /// </summary>
        /// <param name="bytes">
        /// Byte array.
        /// </param>
        /// <returns>
        /// String.
        /// </returns>
        public static string toHexString(this byte[] bytes)
        {
            // Null or empty input gives an empty string, never null.
            try
            {
                return Classes.EncodeHex(bytes);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }// End Extensions
}
