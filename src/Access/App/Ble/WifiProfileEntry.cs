/*
 * Turns a byte buffer of fixed 35-byte records into Wi-Fi profile entries. parseList walks the
 * buffer in 35-byte steps and passes each slice to FromBytes, which reads a 33-byte SSID, one
 * channel byte and one auth-mode byte. Parsing never sets the slot index, so it stays 0.
 */
using System;
using System.Collections.Generic;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;

namespace App.Ble
{
    public class WifiProfileEntry
    {
        public const int UnsetIndex = -1;
        public const int FirstIndex = 1;
        public const int SecondIndex = 2;
        string ssid;
        int channel;
        WifiAuthenMode authMode;
        int slotIndex;
        /// <summary>
        /// One record is 33 SSID bytes, then the channel byte at offset 33 and the auth-mode byte
        /// at offset 34.
        /// </summary>
        static readonly int EntrySize = 35;

        public string GetSsid()
        {
            return this.ssid;
        }

        public void SetSsid(string value)
        {
            this.ssid = value;
        }

        public int GetChannel()
        {
            return this.channel;
        }

        public void SetChannel(int value)
        {
            this.channel = value;
        }

        public WifiAuthenMode GetAuthMode()
        {
            return this.authMode;
        }

        public void SetAuthMode(WifiAuthenMode value)
        {
            this.authMode = value;
        }

        public int GetSlotIndex()
        {
            return this.slotIndex;
        }

        public void SetSlotIndex(int value)
        {
            this.slotIndex = value;
        }

        static WifiProfileEntry FromBytes(byte[] data)
        {
            WifiProfileEntry entry = new WifiProfileEntry();

            // Any length other than 35 yields null, but parseList only ever passes exact 35-byte
            // slices.
            if (data == null || data.Length != WifiProfileEntry.EntrySize)
            {
                return null;
            }

            byte[] ssid = new byte[33];
            Array.Copy(data, ssid, 33);
            // All 33 bytes are decoded, so any bytes after a shorter SSID stay in the string as
            // characters.
            entry.SetSsid(System.Text.Encoding.UTF8.GetString(ssid));
            // The channel byte is read as unsigned, so 0xFF becomes 255.
            entry.SetChannel(data[33]);
            // The stored byte is shifted up by one, so byte 0 becomes enum value 1 and byte 2
            // becomes 3.
            entry.SetAuthMode((WifiAuthenMode)(data[34] + 1));

            return entry;
        }

        public static IList<WifiProfileEntry> parseList(byte[] data)
        {
            IList<WifiProfileEntry> entries = new List<WifiProfileEntry>();

            if (data != null && data.Length >= WifiProfileEntry.EntrySize)
            {
                // A length that is not a whole multiple of 35 discards every parsed entry. For 80
                // bytes, two records are read, then offset 70 plus 35 exceeds 80 and an empty list
                // is returned. A null buffer or one under 35 bytes also gives an empty list.
                for (int offset = 0; offset < data.Length; )
                {
                    if (offset + WifiProfileEntry.EntrySize <= data.Length)
                    {
                        byte[] chunk = new byte[WifiProfileEntry.EntrySize];
                        Array.Copy(data, offset, chunk, 0, WifiProfileEntry.EntrySize);
                        var entry = FromBytes(chunk);
                        entries.Add(entry);
                        offset += WifiProfileEntry.EntrySize;
                    }
                    else
                    {
                        return new List<WifiProfileEntry>();
                    }
                }
            }

            return entries;
        }

    }
}
