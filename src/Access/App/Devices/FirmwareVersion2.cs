/*
 * Holds a two-part version built from raw bytes, byte 1 as Major and byte 0 as Minor.
 */
namespace App.Devices
{
    public class FirmwareVersion2
    {
        public int Major { get; }
        public int Minor { get; }

        private FirmwareVersion2(int _major, int _minor)
        {
            Major = _major;
            Minor = _minor;
        }

        public static FirmwareVersion2 FromByte(byte[] data)
        {
            // For example, {1, 3} gives Major 3, Minor 1. Null input or fewer than two bytes gives
            // 0.0.
            if (data != null && data.Length > 1)
            {
                return new FirmwareVersion2(data[1], data[0]);
            }

            return new FirmwareVersion2(0, 0);
        }
    }
}
