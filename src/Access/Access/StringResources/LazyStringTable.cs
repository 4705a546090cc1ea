#nullable disable
using System.Runtime.InteropServices;
using System.Text;

namespace Access.StringResources
{
    /// <summary>
    /// Holds text resources packed into one byte array and hands each out as a string, decoded on
    /// first use.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class LazyStringTable
    {
        /// <summary>
        /// Stored bytes are encoded; the static constructor decodes them in place once, before any
        /// TextNN method or Decode can read them.
        /// </summary>
        internal static byte[] EncodedBytes = new byte[]{196, 196, 220, 137, 221, 218, 220, 221, 205, 209, 212, 229, 201, 200, 214, 228, 207, 207, 208, 235
            , 219, 204, 201, 209, 198, 230, 196, 216, 218, 212, 219, 209, 239, 177, 168, 242, 190, 242, 160, 173, 237, 243, 229, 239
            , 212, 226, 247, 240, 246, 239, 162, 185, 229, 174, 225, 177, 178, 225, 245, 240, 242, 242, 230, 175, 202, 144, 218, 148
            , 194, 207, 143, 159, 135, 135, 133, 143, 146, 142, 133, 137, 192, 219, 131, 202, 131, 156, 147, 153, 151, 201, 208, 138
            , 198, 138, 216, 213, 165, 187, 173, 167, 156, 170, 191, 184, 174, 183, 250, 225, 189, 246, 185, 233, 250, 169, 189, 184
            , 186, 186, 174, 231, 242, 254, 253, 252, 250, 247, 183, 167, 79, 79, 77, 71, 90, 70, 77, 65, 24, 3, 91, 19, 91, 106
            , 105, 104, 119, 27, 92, 93, 30, 70, 69, 68, 75, 19, 120, 121, 12, 90, 89, 15, 121, 120, 101, 108, 122, 103, 99, 105
            , 86, 98, 115, 106, 83, 115, 109, 105, 95, 99, 123, 124, 110, 107, 117, 114, 124, 86, 98, 99, 121, 101, 80, 112, 30, 10
            , 1, 5, 58, 6, 1, 8, 13, 22, 20, 36, 30, 4, 1, 21, 14, 18, 23, 23, 58, 22, 15, 30, 29, 29, 30, 20, 21, 3, 29, 26, 36
            , 14, 48, 42, 43, 63, 56, 36, 45, 45, 21, 47, 53, 50, 52, 53, 53, 41, 44, 24, 46, 54, 25, 37, 49, 54, 32, 37, 63, 56, 58
            , 17, 236, 254, 237, 209, 205, 202, 220, 217, 203, 204, 206, 238, 214, 194, 214, 196, 206, 210, 215, 215, 253, 222, 210, 222, 215
            , 223, 213, 213, 243, 207, 215, 208, 250, 255, 225, 230, 224, 219, 237, 254, 233, 192, 225, 239, 229, 226, 232, 224, 254, 222, 224
            , 250, 251, 239, 232, 244, 253, 253, 195, 244, 228, 225, 241, 231, 175, 147, 139, 140, 158, 155, 133, 130, 140, 145, 149, 143, 167
            , 148, 157, 139, 153, 219, 157, 129, 157, 154, 140, 137, 155, 156, 158, 176, 152, 147, 134, 154, 163, 175, 139, 166, 160, 169, 165
            , 170, 183, 177, 161, 181, 175, 168, 170, 140, 183, 171, 180, 190, 187, 171, 157, 168, 166, 188, 145, 164, 162, 191, 153, 186, 78
            , 78, 8, 114, 66, 74, 77, 94, 74, 74, 78, 70, 28, 7, 95, 21, 71, 23, 24, 90, 91, 81, 72, 79, 83, 95, 10, 17, 77, 6
            , 73, 25, 42, 99, 113, 107, 124, 102, 104, 55, 34, 120, 50, 124, 91, 124, 52, 120, 54, 59, 88, 73, 127, 108, 111, 126, 125, 119
            , 117, 88, 123, 103, 120, 99, 15, 25, 1, 15, 23, 63, 13, 30, 17, 0, 15, 5, 3, 71, 89, 69, 1, 75, 5, 89, 2, 95, 7
            , 76, 15, 83, 77, 79, 86, 20, 27, 17, 47, 113, 104, 50, 124, 50, 108, 49, 98, 52, 50, 46, 40, 32, 126, 101, 33, 104, 37
            , 10, 61, 62, 50, 51, 59, 61, 55, 24, 59, 39, 56, 58, 222, 195, 205, 219, 142, 194, 205, 195, 215, 194, 204, 129, 199, 210, 208
            , 205, 154, 207, 217, 202, 213, 159, 213, 211, 146, 195, 194, 222, 213, 210, 199, 198, 227, 229, 239, 186, 236, 186, 188, 184, 180
            , 231, 179, 227, 213, 226, 247, 246, 243, 244, 246, 208, 243, 239, 240, 252, 226, 227, 176, 248, 248, 183, 242, 250, 152, 142, 143
            , 155, 129, 154, 130, 137, 131, 147, 144, 193, 143, 137, 196, 135, 155, 152, 147, 158, 140, 144, 137, 147, 150, 146, 128, 129, 214
            , 131, 145, 135, 167, 162, 166, 168, 186, 170, 168, 191, 167, 164, 169, 178, 178, 162, 182, 149, 187, 168, 171, 186, 177, 187, 185
            , 152, 164, 182, 190, 165, 246, 178, 166, 167, 69, 89, 8, 4, 16, 15, 87, 29, 95, 96, 82, 68, 66, 66, 74, 81, 83
            , 90, 84, 112, 83, 79, 80, 88, 74, 67, 95, 67, 66, 116, 70, 80, 110, 110, 102, 125, 103, 110, 96, 89, 109, 70, 120
            , 117, 99, 117, 106, 100, 118, 76, 121, 117, 114, 122, 104, 61, 47, 51, 96, 99, 115, 103, 117, 103, 15, 59, 26, 6, 24
            , 6, 31, 4, 13, 13, 9, 15, 1, 71, 89, 69, 51, 21, 17, 13, 23, 30, 16, 20, 8, 22, 80, 3, 19, 4, 1, 25, 62
            , 107, 117, 105, 7, 33, 37, 57, 43, 34, 44, 40, 60, 34, 100, 54, 47, 56, 59, 60, 45, 44, 15, 41, 51, 33, 36, 2, 51
            , 36, 39, 60, 197, 197, 136, 219, 203, 220, 217, 193, 214, 153, 128, 210, 195, 211, 230, 201, 223, 250, 205, 205, 214, 242, 211
            , 217, 215, 137, 144, 202, 134, 202, 148, 198, 255, 232, 235, 236, 253, 252, 172, 176, 188, 163, 251, 176, 251, 230, 244, 245, 232
            , 244, 238, 252, 210, 246, 255, 248, 252, 224, 245, 208, 241, 229, 241, 240, 135, 142, 134, 157, 206, 210, 204, 150, 210, 158, 146
            , 132, 146, 149, 141, 128, 140, 158, 180, 144, 157, 154, 146, 142, 151, 178, 151, 131, 147, 146, 153, 144, 164, 191, 142, 166, 188
            , 141, 185, 164, 174, 167, 169, 175, 161, 134, 167, 166, 191, 168, 171, 249, 227, 255, 167, 237, 175, 182, 190, 176, 180, 187, 177
            , 148, 95, 95, 71, 104, 91, 91, 68, 72, 76, 87, 73, 66, 71, 83, 77, 74, 84, 27, 5, 25, 69, 15, 65, 109, 71, 81, 92
            , 88, 85};
        /// <summary>
        /// One slot per TextNN method; a null slot means that string has not been decoded yet.
        /// </summary>
        internal static string[] CachedStrings = new string[45];

        /// <summary>
        /// Reads length bytes from offset as UTF-8 and stores the result in the cache slot for
        /// index, so later calls skip decoding.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // The offset and length must fall inside EncodedBytes and end on UTF-8 character
            // boundaries, or the text will be malformed or the call will throw.
            var value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        public static string Text00()
        {
            // Offsets are contiguous: each entry starts where the previous one ends (0+11=11,
            // 11+18=29, 29+56=85).
            return CachedStrings[0] ?? Decode(0, 0, 11);
        }

        public static string Text01()
        {
            return CachedStrings[1] ?? Decode(1, 11, 18);
        }

        public static string Text02()
        {
            return CachedStrings[2] ?? Decode(2, 29, 56);
        }

        public static string Text03()
        {
            // Length is zero, so this decodes to an empty string and fills the slot with it. The
            // next entry starts at the same offset 85.
            return CachedStrings[3] ?? Decode(3, 85, 0);
        }

        public static string Text04()
        {
            return CachedStrings[4] ?? Decode(4, 85, 56);
        }

        public static string Text05()
        {
            return CachedStrings[5] ?? Decode(5, 141, 21);
        }

        public static string Text06()
        {
            return CachedStrings[6] ?? Decode(6, 162, 6);
        }

        public static string Text07()
        {
            return CachedStrings[7] ?? Decode(7, 168, 8);
        }

        public static string Text08()
        {
            return CachedStrings[8] ?? Decode(8, 176, 9);
        }

        public static string Text09()
        {
            return CachedStrings[9] ?? Decode(9, 185, 11);
        }

        public static string Text10()
        {
            return CachedStrings[10] ?? Decode(10, 196, 16);
        }

        public static string Text11()
        {
            return CachedStrings[11] ?? Decode(11, 212, 22);
        }

        public static string Text12()
        {
            return CachedStrings[12] ?? Decode(12, 234, 21);
        }

        public static string Text13()
        {
            return CachedStrings[13] ?? Decode(13, 255, 12);
        }

        public static string Text14()
        {
            return CachedStrings[14] ?? Decode(14, 267, 26);
        }

        public static string Text15()
        {
            return CachedStrings[15] ?? Decode(15, 293, 21);
        }

        public static string Text16()
        {
            return CachedStrings[16] ?? Decode(16, 314, 15);
        }

        public static string Text17()
        {
            return CachedStrings[17] ?? Decode(17, 329, 18);
        }

        public static string Text18()
        {
            return CachedStrings[18] ?? Decode(18, 347, 7);
        }

        public static string Text19()
        {
            return CachedStrings[19] ?? Decode(19, 354, 17);
        }

        public static string Text20()
        {
            return CachedStrings[20] ?? Decode(20, 371, 58);
        }

        public static string Text21()
        {
            return CachedStrings[21] ?? Decode(21, 429, 3);
        }

        public static string Text22()
        {
            return CachedStrings[22] ?? Decode(22, 432, 2);
        }

        public static string Text23()
        {
            return CachedStrings[23] ?? Decode(23, 434, 1);
        }

        public static string Text24()
        {
            return CachedStrings[24] ?? Decode(24, 435, 12);
        }

        public static string Text25()
        {
            return CachedStrings[25] ?? Decode(25, 447, 52);
        }

        public static string Text26()
        {
            return CachedStrings[26] ?? Decode(26, 499, 12);
        }

        public static string Text27()
        {
            return CachedStrings[27] ?? Decode(27, 511, 36);
        }

        public static string Text28()
        {
            return CachedStrings[28] ?? Decode(28, 547, 9);
        }

        public static string Text29()
        {
            return CachedStrings[29] ?? Decode(29, 556, 11);
        }

        public static string Text30()
        {
            return CachedStrings[30] ?? Decode(30, 567, 17);
        }

        public static string Text31()
        {
            return CachedStrings[31] ?? Decode(31, 584, 17);
        }

        public static string Text32()
        {
            return CachedStrings[32] ?? Decode(32, 601, 14);
        }

        public static string Text33()
        {
            return CachedStrings[33] ?? Decode(33, 615, 34);
        }

        public static string Text34()
        {
            return CachedStrings[34] ?? Decode(34, 649, 14);
        }

        public static string Text35()
        {
            return CachedStrings[35] ?? Decode(35, 663, 35);
        }

        public static string Text36()
        {
            return CachedStrings[36] ?? Decode(36, 698, 22);
        }

        public static string Text37()
        {
            return CachedStrings[37] ?? Decode(37, 720, 20);
        }

        public static string Text38()
        {
            return CachedStrings[38] ?? Decode(38, 740, 18);
        }

        public static string Text39()
        {
            return CachedStrings[39] ?? Decode(39, 758, 21);
        }

        public static string Text40()
        {
            return CachedStrings[40] ?? Decode(40, 779, 34);
        }

        public static string Text41()
        {
            return CachedStrings[41] ?? Decode(41, 813, 29);
        }

        public static string Text42()
        {
            return CachedStrings[42] ?? Decode(42, 842, 47);
        }

        public static string Text43()
        {
            return CachedStrings[43] ?? Decode(43, 889, 30);
        }

        public static string Text44()
        {
            // Last entry: 919+6=925 bytes in total. A new entry must start at the end of the
            // previous one and stay within the array.
            return CachedStrings[44] ?? Decode(44, 919, 6);
        }

        /// <summary>
        /// Runs once per AppDomain, before the first access to any static member, so the TextNN
        /// methods only ever see decoded bytes.
        /// </summary>
        static LazyStringTable()
        {
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its own index and 0xaa; for example, the byte at index 1
                // is XORed with 0xab. Because the index is part of the key, moving or resizing the
                // array changes every byte after that point.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xaa);
            }
        }
    }
}
