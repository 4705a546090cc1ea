/*
 * Holds a shared two-byte frame header with the values 64 and 1.
 */
namespace App.Ble {
    public static class FrameHeader {
        public static readonly byte[] Header = new byte[]
        {
            64,
            1
        };
    }
}
