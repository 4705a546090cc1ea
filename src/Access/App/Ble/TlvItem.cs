/*
 * Parses tag-length-value records from hex or bytes and represents each one. ParseInto reads a
 * one-byte tag, then either a short-form length byte or, when that byte's high bit is set, a count
 * of big-endian length bytes. It copies the whole record into a new item that remembers where its
 * value starts. Value then holds the full record while ValueCopy extracts only the value; items
 * built by the public constructor use offset 0 and treat their bytes as the value alone.
 */
namespace App.Ble {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    
    public class TlvItem {
        private readonly int valueOffset;
        
        private byte[] value;
        
        private int tag;
        
        private int length;
        
        private ICollection<TlvItem> children;
        
        public TlvItem(int tag, int length, byte[] data) : 
                this(tag, length, 0, data) {
        }
        
        /// <summary>
        /// ParseInto passes the record copy as data and the header size as valueOffset; Children
        /// always starts empty.
        /// </summary>
        private TlvItem(int tag, int length, int valueOffset, byte[] data) {
            this.SetTag(tag);
            this.SetLength(length);
            this.SetValue(data);
            this.SetChildren(new List<TlvItem>());
            this.valueOffset = valueOffset;
        }
        
        public byte[] Value() {
            return this.value;
        }
        
        private void SetValue(byte[] data) {
            this.value = data;
        }
        
        public string ValueHex() {
            return BytesToHex(this.Value());
        }
        
        public int Tag() {
            return this.tag;
        }
        
        private void SetTag(int tag) {
            this.tag = tag;
        }
        
        public string TagHex() {
            return this.Tag().ToString(Resources.StringTable.GetString2());
        }
        
        public int Length() {
            return this.length;
        }
        
        private void SetLength(int length) {
            this.length = length;
        }
        
        public string LengthHex() {
            return this.Length().ToString(Resources.StringTable.GetString2());
        }
        
        /// <summary>
        /// Copies Length bytes starting at valueOffset; for example, parsed record 5A 02 AB CD has
        /// offset 2 and length 2, giving AB CD. With offset 0, the array must hold at least Length
        /// bytes or Array.Copy throws.
        /// </summary>
        public byte[] ValueCopy() {
            byte[] copy = new byte[this.Length()];
            Array.Copy(this.Value(), this.valueOffset, copy, 0, this.Length());
            return copy;
        }
        
        public string ValueCopyHex() {
            return BytesToHex(this.ValueCopy());
        }
        
        public ICollection<TlvItem> Children() {
            return this.children;
        }
        
        public void SetChildren(ICollection<TlvItem> value) {
            this.children = value;
        }
        
        /// <summary>
        /// Parsed items already carry their tag and length bytes in Value, so those bytes are
        /// emitted unchanged.
        /// </summary>
        public string GetTlvHexString() {
            return this.valueOffset > 0 ? this.ValueHex() : this.TagHex() + this.LengthHex() + this.ValueHex();
        }
        
        public static ICollection<TlvItem> ParseTlv(string tlv) {
            if (string.IsNullOrWhiteSpace(tlv)) {
                throw new ArgumentException(Resources.StringTable.GetString3());
            }
            return ParseTlv(HexToBytes(tlv));
        }
        
        public static ICollection<TlvItem> ParseTlv(byte[] tlv) {
            if (tlv == null || tlv.Length == 0) {
                throw new ArgumentException(Resources.StringTable.GetString3());
            }
            List<TlvItem> items = new List<TlvItem>();
            ParseInto(tlv, items);
            return items;
        }
        
        private static void ParseInto(byte[] data, ICollection<TlvItem> items) {
            int position = 0;
            int start = 0;
            while (position < data.Length) {
                position = position + 1;
                if (position >= data.Length) {
                    throw new ArgumentException(Resources.StringTable.GetString3());
                }
                int tag = ReadInt(data, start, position - start);
                // In long form, the low five bits count the length bytes that follow, limited to
                // four and to the bytes remaining.
                bool longForm = ((data[position] & 0x80) != 0);
                int lengthBytes = data[position] & 0x1F;
                if (longForm && (lengthBytes > 4 || lengthBytes > data.Length - position - 1)) {
                    throw new ArgumentException(Resources.StringTable.GetString3());
                }
                int length = longForm ? ReadInt(data, position + 1, lengthBytes) : data[position];
                // A zero length ends parsing at once, so that record and everything after it are
                // left out.
                if (length == 0) {
                    return;
                }
                position = longForm ? position + lengthBytes + 1 : position + 1;
                // Four long-form length bytes can yield a negative int, which is rejected here
                // along with lengths that run past the input; for example, 5A 81 03 gives length 3
                // and position 3 at this point.
                if (length < 0 || length > data.Length - position) {
                    throw new ArgumentException(Resources.StringTable.GetString3());
                }
                position = position + length;
                byte[] raw = new byte[position - start];
                Array.Copy(data, start, raw, 0, position - start);
                // raw.Length minus length is the header size, which is the offset ValueCopy starts
                // from.
                TlvItem item = new TlvItem(tag, length, (raw.Length - length), raw);
                items.Add(item);
                start = position;
            }
        }
        
        private static string BytesToHex(byte[] bytes) {
            StringBuilder builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes) {
                builder.AppendFormat(Resources.StringTable.GetString4(), b);
            }
            return builder.ToString();
        }
        
        /// <summary>
        /// Takes characters in pairs starting at even indexes; an odd-length string makes the last
        /// Substring throw.
        /// </summary>
        private static byte[] HexToBytes(string hex) {
            byte[] bytes = System.Linq.Enumerable.Range(0, hex.Length).
                        Where(x => x % 2 == 0).
                        Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).
                        ToArray();
            return bytes;
        }
        
        /// <summary>
        /// Big-endian: bytes 01 02 yield 258.
        /// </summary>
        private static int ReadInt(byte[] data, int offset, int count) {
            int result = 0;
            for (int i = 0; i < count; i++) {
                result = result << 8 | data[offset + i];
            }
            return result;
        }
    }
}
