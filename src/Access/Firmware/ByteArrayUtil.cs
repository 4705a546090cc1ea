using System.IO;

namespace Firmware
{
    /// <summary>
    /// Byte array helpers of the card applets.
    /// </summary>
    public static class ByteArrayUtil
    {
        /// <summary>
        /// Writes the whole array to the stream; a null array writes nothing.
        /// </summary>
        public static void write(Stream stream, byte[] data)
        {
            if (data != null)
            {
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
