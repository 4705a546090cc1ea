using System;

namespace App.Devices
{
    /// <summary>
    /// Reflected CRC-32 computed bitwise without a table. Successive Update calls chain, because
    /// the stored value is un-inverted on entry and re-inverted on exit.
    /// </summary>
    public class Crc32
    {
        private const uint mQ_polynomial = 0xEDB88320;

        public uint Checksum { get; private set; }

        public Crc32()
        {
            Reset();
        }

        /// <summary>
        /// Continues from a checksum already computed, so Update chains on from it.
        /// </summary>
        public Crc32(uint checksum)
        {
            Checksum = checksum;
        }

        //  Return a 32-bit CRC of the contents of the buffer.

        //  for algorithm see http://www.w3.org/TR/PNG/#D-CRCAppendix

        // https://stackoverflow.com/questions/2587766/how-is-a-crc32-checksum-calculated/50068467#50068467
        public void Update(byte[] p_data, uint size)
        {
            Checksum = ~Checksum; // Invert

            for (uint n = 0; n < size; n++)
            {
                Checksum ^= p_data[n];

                for (var k = 8; k > 0; k--)
                {
                    // 0u - (Checksum & 1) gives all ones when the low bit is set and zero
                    // otherwise, so the polynomial is XORed in only for odd values.
                    Checksum = (Checksum >> 1) ^ ((0u - (Checksum & 1)) & mQ_polynomial);
                }
            }

            Checksum = ~Checksum; // Invert
        }

        //https://www.programcreek.com/java-api-examples/?api=java.util.zip.CRC32
        public void Update(byte[] data)
        {
            Update(data, (uint) data.Length);
        }

        /// <summary>
        /// Copies the slice first; offset or length outside the array throws from Array.Copy.
        /// </summary>
        public void Update(byte[] data, int offset, int length)
        {
            var temp = new byte[length];

            Array.Copy(data, offset, temp, 0, length);

            Update(temp);
        }

        public void Reset()
        {
            Checksum = 0;
        }
    }
}
