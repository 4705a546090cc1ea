/*
 * Holds 68 UTF-8 strings packed back to back in one byte array and returns them through numbered
 * accessors. The static constructor transforms the whole array in place once, XORing each byte
 * with its position and with 170. After that, each ResourceStringNN call returns its cached
 * string, or on first use reads its fixed slice through Decode, which also stores the result.
 * Accessor NN always uses cache slot NN. The slices run contiguously from offset 0 to 1726, each
 * starting where the previous one ends.
 */
using Enumerations;
using Java.Interop;
using StringResources;
using System.Runtime.InteropServices;
using System.Text;

namespace StringResources
{
    /// <summary>
    /// StructLayout affects only instance field layout, and the class declares only static fields.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Starts as the stored bytes and is rewritten in place by the static constructor. Decode
        /// reads the rewritten form, so any code in the assembly that writes to this array changes
        /// what later accessors return.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// One slot per accessor, all null until that accessor's first call; a null slot is what
        /// triggers decoding.
        /// </summary>
        internal static string[] StringCache;
        static StringTable()
        {
            // Size 68 matches accessors 00 through 67; a Decode index of 68 or more would throw
            // IndexOutOfRangeException.
            StringCache = new string[68];
            // The last accessor reads offset 1676 with length 50, so the array must hold at least
            // 1726 bytes, or GetString throws ArgumentOutOfRangeException.
            EncodedData = new byte[] { 193, 206, 209, 223, 207, 195, 217, 200, 218, 145, 142, 217, 199, 202, 197, 215, 211, 213, 221, 202, 205, 218, 210, 201, 219, 210, 220, 194, 226, 223, 209, 149, 233, 254, 250, 251, 235, 225, 248, 173, 195, 224, 244, 232, 240, 238, 240, 252, 186, 248, 249, 247, 190, 241, 243, 233, 178, 241, 245, 177, 242, 242, 224, 240, 137, 159, 141, 141, 192, 207, 169, 131, 145, 150, 146, 132, 198, 147, 140, 132, 142, 219, 129, 150, 139, 223, 148, 156, 132, 150, 208, 146, 151, 155, 152, 144, 174, 235, 129, 167, 167, 187, 236, 164, 172, 227, 185, 174, 179, 181, 228, 132, 185, 175, 177, 175, 183, 171, 165, 253, 189, 161, 240, 144, 166, 167, 184, 188, 73, 74, 92, 64, 65, 65, 12, 78, 78, 66, 83, 82, 8, 105, 10, 67, 83, 87, 93, 105, 76, 80, 74, 84, 86, 86, 66, 82, 87, 90, 81, 71, 107, 104, 103, 103, 96, 106, 111, 121, 107, 117, 105, 117, 127, 113, 109, 103, 104, 122, 108, 118, 108, 104, 117, 123, 123, 96, 117, 127, 101, 120, 102, 118, 6, 2, 24, 11, 1, 14, 30, 9, 14, 12, 3, 0, 18, 14, 11, 11, 10, 20, 15, 28, 12, 30, 18, 25, 0, 28, 25, 21, 88, 4, 17, 1, 62, 34, 38, 46, 61, 97, 13, 29, 18, 15, 9, 2, 7, 19, 13, 10, 20, 4, 28, 28, 10, 30, 21, 17, 1, 12, 3, 20, 2, 3, 29, 27, 237, 248, 201, 199, 202, 221, 195, 196, 198, 141, 201, 207, 210, 194, 202, 209, 148, 216, 217, 205, 219, 216, 211, 207, 203, 157, 244, 244, 240, 246, 225, 249, 222, 251, 233, 234, 229, 238, 235, 232, 184, 173, 248, 224, 235, 230, 246, 236, 244, 254, 235, 234, 251, 241, 232, 244, 243, 255, 227, 191, 194, 255, 253, 230, 202, 141, 157, 135, 141, 155, 133, 130, 140, 130, 140, 136, 146, 158, 196, 140, 137, 219, 150, 150, 138, 223, 149, 144, 130, 159, 149, 156, 147, 153, 128, 144, 174, 235, 161, 167, 238, 187, 164, 168, 226, 179, 175, 179, 178, 166, 166, 169, 191, 251, 174, 188, 172, 172, 181, 178, 188, 243, 191, 183, 246, 163, 188, 188, 89, 11, 73, 90, 93, 74, 65, 79, 78, 90, 14, 1, 127, 72, 81, 5, 73, 83, 87, 76, 82, 91, 28, 79, 87, 85, 85, 67, 83, 89, 87, 80, 42, 127, 96, 108, 46, 65, 121, 74, 103, 119, 32, 113, 103, 100, 111, 100, 125, 126, 56, 127, 108, 112, 113, 61, 107, 124, 101, 99, 54, 122, 117, 124, 4, 75, 9, 25, 30, 3, 5, 14, 3, 23, 9, 14, 8, 71, 20, 23, 21, 17, 29, 26, 10, 95, 21, 19, 82, 28, 2, 21, 19, 5, 84, 1, 37, 107, 58, 44, 40, 42, 62, 40, 44, 32, 37, 97, 50, 47, 33, 101, 42, 55, 57, 45, 56, 48, 46, 48, 127, 32, 32, 52, 53, 62, 50, 60, 201, 139, 193, 196, 222, 195, 201, 192, 199, 205, 212, 192, 210, 206, 203, 203, 148, 226, 215, 204, 158, 209, 217, 216, 214, 147, 196, 222, 150, 211, 209, 214, 230, 234, 250, 236, 174, 251, 228, 232, 162, 243, 229, 243, 235, 238, 247, 246, 243, 244, 246, 163, 190, 255, 252, 189, 251, 253, 176, 232, 249, 226, 230, 181, 171, 133, 140, 155, 129, 134, 136, 160, 131, 141, 137, 135, 131, 148, 144, 203, 130, 150, 148, 170, 150, 158, 142, 152, 180, 154, 156, 148, 164, 146, 133, 128, 175, 184, 188, 150, 139, 183, 188, 168, 176, 170, 173, 164, 168, 179, 165, 169, 136, 190, 169, 172, 187, 172, 168, 156, 161, 170, 190, 178, 183, 185, 176, 167, 69, 66, 76, 7, 71, 65, 88, 72, 76, 87, 14, 64, 69, 83, 77, 74, 84, 21, 107, 124, 112, 123, 72, 88, 74, 71, 31, 65, 90, 86, 93, 91, 107, 101, 108, 123, 97, 102, 104, 35, 107, 109, 116, 100, 104, 115, 42, 96, 98, 111, 106, 120, 48, 75, 89, 69, 70, 114, 126, 117, 100, 120, 125, 113, 68, 2, 6, 29, 11, 1, 24, 67, 7, 27, 20, 19, 7, 73, 55, 48, 56, 49, 61, 58, 42, 30, 18, 25, 0, 28, 25, 21, 88, 30, 26, 1, 47, 37, 60, 103, 43, 55, 56, 63, 35, 109, 19, 21, 20, 2, 5, 8, 59, 53, 60, 43, 49, 54, 56, 115, 59, 61, 36, 52, 56, 35, 122, 48, 210, 223, 218, 200, 128, 251, 229, 249, 238, 230, 142, 194, 210, 200, 214, 141, 157, 156, 145, 149, 158, 200, 212, 212, 209, 219, 144, 216, 197, 151, 224, 221, 239, 171, 235, 229, 239, 252, 255, 161, 162, 243, 242, 238, 246, 226, 246, 241, 227, 183, 184, 246, 236, 191, 241, 248, 230, 251, 255, 245, 182, 238, 251, 224, 202, 138, 154, 140, 206, 142, 152, 153, 135, 142, 144, 149, 143, 137, 131, 197, 142, 148, 216, 140, 141, 154, 220, 156, 156, 211, 149, 137, 134, 146, 134, 156, 167, 174, 166, 189, 175, 163, 236, 171, 167, 162, 180, 180, 180, 162, 255, 229, 174, 180, 248, 172, 173, 186, 252, 180, 166, 255, 240, 168, 185, 162, 244, 184, 95, 88, 92, 9, 65, 95, 88, 0, 75, 77, 0, 67, 95, 7, 71, 68, 86, 87, 81, 87, 89, 31, 121, 69, 66, 86, 66, 88, 91, 82, 90, 65, 107, 103, 78, 108, 111, 123, 121, 127, 103, 112, 46, 68, 104, 102, 102, 105, 127, 51, 58, 59, 55, 63, 126, 120, 116, 124, 98, 116, 54, 98, 103, 124, 4, 12, 72, 29, 6, 6, 31, 77, 4, 6, 1, 21, 19, 21, 1, 75, 28, 18, 20, 28, 16, 30, 17, 24, 20, 6, 28, 29, 38, 22, 0, 29, 30, 35, 45, 105, 47, 59, 56, 44, 33, 43, 45, 36, 40, 51, 100, 35, 51, 55, 61, 121, 46, 62, 40, 53, 114, 48, 49, 63, 56, 56, 32, 117, 200, 206, 136, 200, 192, 143, 201, 192, 210, 215, 217, 129, 213, 211, 214, 204, 212, 220, 150, 237, 214, 218, 156, 220, 198, 199, 209, 210, 222, 218, 209, 219, 254, 171, 238, 224, 226, 234, 172, 253, 227, 247, 232, 161, 235, 242, 247, 241, 186, 249, 253, 185, 255, 191, 250, 244, 254, 246, 176, 225, 247, 227, 252, 187, 191, 133, 137, 139, 130, 138, 204, 153, 141, 195, 132, 132, 146, 130, 150, 136, 147, 149, 157, 217, 138, 151, 153, 221, 147, 135, 132, 144, 149, 159, 153, 144, 164, 191, 232, 175, 167, 163, 169, 237, 172, 162, 173, 164, 230, 161, 182, 170, 183, 251, 255, 254, 240, 241, 238, 239, 226, 224, 230, 232, 229, 180, 183, 229, 30, 78, 24, 75, 75, 24, 74, 25, 68, 19, 18, 21, 66, 18, 66, 28, 14, 2, 1, 92, 15, 12, 81, 82, 71, 93, 68, 84, 82, 98, 90, 84, 104, 103, 109, 41, 122, 96, 44, 108, 97, 96, 101, 114, 117, 39, 112, 109, 127, 59, 125, 97, 106, 122, 110, 115, 115, 127, 48, 98, 98, 120, 102, 116, 13, 14, 68, 73, 26, 7, 9, 77, 15, 6, 4, 8, 7, 71, 13, 22, 90, 21, 23, 13, 94, 18, 19, 8, 28, 7, 21, 21, 88, 22, 26, 17, 56, 36, 33, 45, 96, 63, 41, 63, 47, 42, 51, 50, 47, 40, 42, 107, 24, 26, 12, 13, 27, 13, 5, 2, 1, 7, 17, 5, 5, 54, 58, 49, 216, 196, 193, 205, 128, 223, 201, 223, 207, 202, 211, 210, 207, 200, 202, 139, 249, 250, 245, 252, 236, 254, 221, 211, 214, 193, 223, 216, 210, 153, 196, 208, 248, 230, 225, 250, 253, 230, 227, 227, 172, 197, 204, 192, 213, 207, 200, 204, 221, 211, 204, 248, 240, 251, 238, 242, 251, 247, 190, 225, 243, 229, 249, 252, 153, 152, 129, 134, 128, 193, 173, 174, 161, 166, 179, 178, 185, 161, 173, 171, 191, 164, 180, 182, 189, 190, 168, 180, 189, 189, 145, 159, 146, 133, 155, 156, 174, 229, 184, 172, 188, 162, 165, 190, 177, 170, 175, 175, 232, 134, 135, 134, 159, 136, 139, 134, 157, 144, 157, 143, 129, 150, 143, 157, 153, 148, 149, 129, 99, 100, 102, 72, 64, 75, 94, 66, 75, 71, 14, 81, 67, 85, 73, 76, 73, 72, 81, 86, 80, 17, 125, 126, 113, 118, 99, 98, 105, 121, 113, 97, 93, 68, 90, 66, 81, 92, 88, 76, 86, 70, 97, 111, 98, 117, 107, 108, 126, 53, 104, 124, 108, 114, 117, 110, 97, 122, 127, 127, 56, 65, 93, 87, 56, 42, 60, 44, 15, 1, 8, 31, 13, 10, 4, 79, 22, 2, 22, 8, 19, 8, 11, 16, 17, 17, 82, 42, 32, 58, 36, 52, 41, 50, 44, 33, 15, 25, 6, 8, 2, 16, 31, 25, 13, 17, 1, 6, 3, 34, 55, 54, 63, 53, 44, 48, 63, 51, 47, 2, 39, 32, 53, 14, 37, 46, 57, 56, 207, 223, 218, 192, 205, 238, 194, 201, 208, 204, 201, 197, 237, 194, 221, 246, 206, 212, 202, 220, 237, 218, 223, 200, 192, 214, 227, 197, 217, 197, 213, 210, 239, 192, 237, 240, 207, 202, 223, 202, 193, 206, 206, 238, 214, 230, 224, 225, 243, 245, 255, 183, 255, 236, 229, 240, 255, 246, 228, 227, 255, 244, 198, 198, 171, 168, 166, 212, 206, 172, 173, 205, 161, 134, 146, 149, 143, 129, 141, 134, 155, 143, 157, 171, 173, 190, 211, 184, 177, 177, 223, 161, 189, 180, 167, 196, 154, 170, 172, 173, 167, 161, 171, 140, 135, 144, 239, 134, 133, 138, 235, 139, 181, 139, 185, 189, 186, 182, 178, 186, 169, 227, 173, 241, 161, 182, 167, 245, 68, 68, 92, 9, 73, 93, 77, 67, 86, 70, 68, 15, 118, 66, 86, 72, 83, 72, 75, 80, 81, 81, 28, 79, 87, 66, 69, 84, 69, 67, 20, 88, 127, 120, 124, 41, 108, 106, 44, 100, 108, 117, 111, 106, 99, 99, 36, 106, 116, 59, 117, 120, 119, 113, 60, 105, 122, 97, 117, 112, 114, 57 };
            // Each byte's new value depends only on its own old value and its index, so iterating
            // from the end gives the same result as iterating from the start.
            for (int index = StringTable.EncodedData.Length - 1; index >= 0; index--)
            {
                // The XOR runs on int values and the byte cast keeps the low eight bits, so only
                // index mod 256 matters: index 300 contributes 300 & 255 = 44, the same as index
                // 44. XOR is its own inverse, so running the loop a second time would restore the
                // stored bytes; it has to run exactly once, which the static constructor ensures.
                StringTable.EncodedData[index] = (byte)((StringTable.EncodedData[index] ^ index) ^ 170);
            }
        }
        /// <summary>
        /// Converts length bytes, not characters, starting at offset, so a slice holding multibyte
        /// UTF-8 sequences yields fewer chars than its length. It stores the result in slot index
        /// before returning it, so each caller must pass the slot and slice that belong together.
        /// </summary>
        static string Decode(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(StringTable.EncodedData, offset, length);
            StringTable.StringCache[index] = value;
            return value;
        }
        /// <summary>
        /// First slice, bytes 0 to 2. Later calls skip Decode because slot 0 is already filled.
        /// </summary>
        public static string ResourceString00()
        {
            return StringTable.StringCache[0] ?? Decode(0, 0, 3);
        }
        /// <summary>
        /// Starts at 3 = 0 + 3, where slice 00 ends, and covers bytes 3 to 7.
        /// </summary>
        public static string ResourceString01()
        {
            return StringTable.StringCache[1] ?? Decode(1, 3, 5);
        }
        /// <summary>
        /// Covers bytes 8 and 9 only, starting at offset 8 = 3 + 5.
        /// </summary>
        public static string ResourceString02()
        {
            return StringTable.StringCache[2] ?? Decode(2, 8, 2);
        }
        /// <summary>
        /// Eighteen bytes, 10 to 27; the next slice starts at 10 + 18 = 28.
        /// </summary>
        public static string ResourceString03()
        {
            return StringTable.StringCache[3] ?? Decode(3, 10, 18);
        }
        /// <summary>
        /// A long slice: 113 bytes from 28, ending just before 141.
        /// </summary>
        public static string ResourceString04()
        {
            return StringTable.StringCache[4] ?? Decode(4, 28, 113);
        }
        /// <summary>
        /// A single byte at 141, so the string comes from one UTF-8 byte.
        /// </summary>
        public static string ResourceString05()
        {
            return StringTable.StringCache[5] ?? Decode(5, 141, 1);
        }
        /// <summary>
        /// Bytes 142 to 154, starting right after slice 05 at 141 + 1.
        /// </summary>
        public static string ResourceString06()
        {
            return StringTable.StringCache[6] ?? Decode(6, 142, 13);
        }
        /// <summary>
        /// Six bytes from 155; slice 08 begins at 155 + 6 = 161.
        /// </summary>
        public static string ResourceString07()
        {
            return StringTable.StringCache[7] ?? Decode(7, 155, 6);
        }
        /// <summary>
        /// Twelve bytes, 161 to 172.
        /// </summary>
        public static string ResourceString08()
        {
            return StringTable.StringCache[8] ?? Decode(8, 161, 12);
        }
        /// <summary>
        /// Eight bytes from 173 = 161 + 12.
        /// </summary>
        public static string ResourceString09()
        {
            return StringTable.StringCache[9] ?? Decode(9, 173, 8);
        }
        /// <summary>
        /// Four bytes from 181 = 173 + 8.
        /// </summary>
        public static string ResourceString10()
        {
            return StringTable.StringCache[10] ?? Decode(10, 181, 4);
        }
        /// <summary>
        /// Six bytes, 185 to 190.
        /// </summary>
        public static string ResourceString11()
        {
            return StringTable.StringCache[11] ?? Decode(11, 185, 6);
        }
        /// <summary>
        /// Nine bytes, 191 to 199; slot 12 stays null until this runs.
        /// </summary>
        public static string ResourceString12()
        {
            return StringTable.StringCache[12] ?? Decode(12, 191, 9);
        }
        /// <summary>
        /// Eight bytes from 200 = 191 + 9.
        /// </summary>
        public static string ResourceString13()
        {
            return StringTable.StringCache[13] ?? Decode(13, 200, 8);
        }
        /// <summary>
        /// Five bytes, 208 to 212.
        /// </summary>
        public static string ResourceString14()
        {
            return StringTable.StringCache[14] ?? Decode(14, 208, 5);
        }
        /// <summary>
        /// 45 bytes from 213, ending at 257, so slice 16 starts at 258.
        /// </summary>
        public static string ResourceString15()
        {
            return StringTable.StringCache[15] ?? Decode(15, 213, 45);
        }
        /// <summary>
        /// Thirty-one bytes, 258 to 288.
        /// </summary>
        public static string ResourceString16()
        {
            return StringTable.StringCache[16] ?? Decode(16, 258, 31);
        }
        /// <summary>
        /// Eight bytes, 289 to 296.
        /// </summary>
        public static string ResourceString17()
        {
            return StringTable.StringCache[17] ?? Decode(17, 289, 8);
        }
        /// <summary>
        /// Nineteen bytes from 297, ending before 316.
        /// </summary>
        public static string ResourceString18()
        {
            return StringTable.StringCache[18] ?? Decode(18, 297, 19);
        }
        /// <summary>
        /// The longest slice: 213 bytes, from 316 through 528.
        /// </summary>
        public static string ResourceString19()
        {
            return StringTable.StringCache[19] ?? Decode(19, 316, 213);
        }
        /// <summary>
        /// Starts at 529 = 316 + 213 and spans 37 bytes.
        /// </summary>
        public static string ResourceString20()
        {
            return StringTable.StringCache[20] ?? Decode(20, 529, 37);
        }
        /// <summary>
        /// Twenty-nine bytes from 566; slice 22 has the same length and starts at 595.
        /// </summary>
        public static string ResourceString21()
        {
            return StringTable.StringCache[21] ?? Decode(21, 566, 29);
        }
        public static string ResourceString22()
        {
            return StringTable.StringCache[22] ?? Decode(22, 595, 29);
        }
        /// <summary>
        /// Twelve bytes from 624 = 595 + 29.
        /// </summary>
        public static string ResourceString23()
        {
            return StringTable.StringCache[23] ?? Decode(23, 624, 12);
        }
        /// <summary>
        /// Twenty-six bytes, 636 to 661.
        /// </summary>
        public static string ResourceString24()
        {
            return StringTable.StringCache[24] ?? Decode(24, 636, 26);
        }
        /// <summary>
        /// Ten bytes from 662 = 636 + 26.
        /// </summary>
        public static string ResourceString25()
        {
            return StringTable.StringCache[25] ?? Decode(25, 662, 10);
        }
        /// <summary>
        /// Twenty-five bytes, 672 to 696.
        /// </summary>
        public static string ResourceString26()
        {
            return StringTable.StringCache[26] ?? Decode(26, 672, 25);
        }
        /// <summary>
        /// Twenty-eight bytes from 697 = 672 + 25.
        /// </summary>
        public static string ResourceString27()
        {
            return StringTable.StringCache[27] ?? Decode(27, 697, 28);
        }
        public static string ResourceString28()
        {
            return StringTable.StringCache[28] ?? Decode(28, 725, 27);
        }
        /// <summary>
        /// Twenty-six bytes from 752 = 725 + 27.
        /// </summary>
        public static string ResourceString29()
        {
            return StringTable.StringCache[29] ?? Decode(29, 752, 26);
        }
        /// <summary>
        /// Five bytes from 778, the end of slice 29 (752 + 26).
        /// </summary>
        public static string ResourceString30()
        {
            return StringTable.StringCache[30] ?? Decode(30, 778, 5);
        }
        /// <summary>
        /// Two bytes, 783 and 784.
        /// </summary>
        public static string ResourceString31()
        {
            return StringTable.StringCache[31] ?? Decode(31, 783, 2);
        }
        /// <summary>
        /// Thirteen bytes from 785, ending before 798.
        /// </summary>
        public static string ResourceString32()
        {
            return StringTable.StringCache[32] ?? Decode(32, 785, 13);
        }
        /// <summary>
        /// Fifty-seven bytes, 798 to 854.
        /// </summary>
        public static string ResourceString33()
        {
            return StringTable.StringCache[33] ?? Decode(33, 798, 57);
        }
        /// <summary>
        /// 92 bytes from 855, the third-longest slice after slices 19 and 04.
        /// </summary>
        public static string ResourceString34()
        {
            return StringTable.StringCache[34] ?? Decode(34, 855, 92);
        }
        /// <summary>
        /// Twenty-nine bytes from 947 = 855 + 92.
        /// </summary>
        public static string ResourceString35()
        {
            return StringTable.StringCache[35] ?? Decode(35, 947, 29);
        }
        /// <summary>
        /// Eight bytes, 976 to 983.
        /// </summary>
        public static string ResourceString36()
        {
            return StringTable.StringCache[36] ?? Decode(36, 976, 8);
        }
        /// <summary>
        /// Eight bytes from 984, directly after slice 36's eight bytes at 976.
        /// </summary>
        public static string ResourceString37()
        {
            return StringTable.StringCache[37] ?? Decode(37, 984, 8);
        }
        /// <summary>
        /// Fifty-one bytes, 992 to 1042.
        /// </summary>
        public static string ResourceString38()
        {
            return StringTable.StringCache[38] ?? Decode(38, 992, 51);
        }
        /// <summary>
        /// Forty-five bytes, 1043 to 1087.
        /// </summary>
        public static string ResourceString39()
        {
            return StringTable.StringCache[39] ?? Decode(39, 1043, 45);
        }
        /// <summary>
        /// Fifty-one bytes from 1088 = 1043 + 45.
        /// </summary>
        public static string ResourceString40()
        {
            return StringTable.StringCache[40] ?? Decode(40, 1088, 51);
        }
        /// <summary>
        /// Two bytes, at 1139 and 1140.
        /// </summary>
        public static string ResourceString41()
        {
            return StringTable.StringCache[41] ?? Decode(41, 1139, 2);
        }
        /// <summary>
        /// A one-byte slice at 1141, like slice 05.
        /// </summary>
        public static string ResourceString42()
        {
            return StringTable.StringCache[42] ?? Decode(42, 1141, 1);
        }
        /// <summary>
        /// Thirty-two bytes from 1142 = 1141 + 1.
        /// </summary>
        public static string ResourceString43()
        {
            return StringTable.StringCache[43] ?? Decode(43, 1142, 32);
        }
        /// <summary>
        /// Seven bytes, 1174 to 1180.
        /// </summary>
        public static string ResourceString44()
        {
            return StringTable.StringCache[44] ?? Decode(44, 1174, 7);
        }
        /// <summary>
        /// Sixty-four bytes from 1181 = 1174 + 7.
        /// </summary>
        public static string ResourceString45()
        {
            return StringTable.StringCache[45] ?? Decode(45, 1181, 64);
        }
        /// <summary>
        /// Thirty-two bytes from 1245 = 1181 + 64.
        /// </summary>
        public static string ResourceString46()
        {
            return StringTable.StringCache[46] ?? Decode(46, 1245, 32);
        }
        /// <summary>
        /// Twenty-five bytes, 1277 to 1301.
        /// </summary>
        public static string ResourceString47()
        {
            return StringTable.StringCache[47] ?? Decode(47, 1277, 25);
        }
        /// <summary>
        /// Twenty-nine bytes from 1302 = 1277 + 25.
        /// </summary>
        public static string ResourceString48()
        {
            return StringTable.StringCache[48] ?? Decode(48, 1302, 29);
        }
        /// <summary>
        /// Thirty-nine bytes, 1331 to 1369.
        /// </summary>
        public static string ResourceString49()
        {
            return StringTable.StringCache[49] ?? Decode(49, 1331, 39);
        }
        /// <summary>
        /// Forty-one bytes from 1370 = 1331 + 39.
        /// </summary>
        public static string ResourceString50()
        {
            return StringTable.StringCache[50] ?? Decode(50, 1370, 41);
        }
        /// <summary>
        /// Thirty-nine bytes, 1411 to 1449.
        /// </summary>
        public static string ResourceString51()
        {
            return StringTable.StringCache[51] ?? Decode(51, 1411, 39);
        }
        /// <summary>
        /// Twenty-six bytes from 1450 = 1411 + 39.
        /// </summary>
        public static string ResourceString52()
        {
            return StringTable.StringCache[52] ?? Decode(52, 1450, 26);
        }
        /// <summary>
        /// Forty-one bytes, 1476 to 1516.
        /// </summary>
        public static string ResourceString53()
        {
            return StringTable.StringCache[53] ?? Decode(53, 1476, 41);
        }
        /// <summary>
        /// Twenty-four bytes from 1517 = 1476 + 41.
        /// </summary>
        public static string ResourceString54()
        {
            return StringTable.StringCache[54] ?? Decode(54, 1517, 24);
        }
        /// <summary>
        /// Fifteen bytes, 1541 to 1555.
        /// </summary>
        public static string ResourceString55()
        {
            return StringTable.StringCache[55] ?? Decode(55, 1541, 15);
        }
        /// <summary>
        /// Sixteen bytes from 1556 = 1541 + 15.
        /// </summary>
        public static string ResourceString56()
        {
            return StringTable.StringCache[56] ?? Decode(56, 1556, 16);
        }
        /// <summary>
        /// Three bytes at 1572, the same size as slices 58, 61 and 62.
        /// </summary>
        public static string ResourceString57()
        {
            return StringTable.StringCache[57] ?? Decode(57, 1572, 3);
        }
        /// <summary>
        /// Three bytes from 1575 = 1572 + 3.
        /// </summary>
        public static string ResourceString58()
        {
            return StringTable.StringCache[58] ?? Decode(58, 1575, 3);
        }
        /// <summary>
        /// Nine bytes, 1578 to 1586.
        /// </summary>
        public static string ResourceString59()
        {
            return StringTable.StringCache[59] ?? Decode(59, 1578, 9);
        }
        /// <summary>
        /// Eleven bytes from 1587 = 1578 + 9.
        /// </summary>
        public static string ResourceString60()
        {
            return StringTable.StringCache[60] ?? Decode(60, 1587, 11);
        }
        /// <summary>
        /// Three bytes, 1598 to 1600.
        /// </summary>
        public static string ResourceString61()
        {
            return StringTable.StringCache[61] ?? Decode(61, 1598, 3);
        }
        /// <summary>
        /// Three bytes from 1601 = 1598 + 3.
        /// </summary>
        public static string ResourceString62()
        {
            return StringTable.StringCache[62] ?? Decode(62, 1601, 3);
        }
        /// <summary>
        /// Fifteen bytes from 1604 = 1601 + 3.
        /// </summary>
        public static string ResourceString63()
        {
            return StringTable.StringCache[63] ?? Decode(63, 1604, 15);
        }
        /// <summary>
        /// Twenty bytes, 1619 to 1638.
        /// </summary>
        public static string ResourceString64()
        {
            return StringTable.StringCache[64] ?? Decode(64, 1619, 20);
        }
        /// <summary>
        /// Seventeen bytes from 1639 = 1619 + 20.
        /// </summary>
        public static string ResourceString65()
        {
            return StringTable.StringCache[65] ?? Decode(65, 1639, 17);
        }
        /// <summary>
        /// Twenty bytes, 1656 to 1675.
        /// </summary>
        public static string ResourceString66()
        {
            return StringTable.StringCache[66] ?? Decode(66, 1656, 20);
        }
        /// <summary>
        /// Last slice: 50 bytes from 1676, ending at byte 1725, which is why the table needs at
        /// least 1726 bytes.
        /// </summary>
        public static string ResourceString67()
        {
            return StringTable.StringCache[67] ?? Decode(67, 1676, 50);
        }
    }
}
