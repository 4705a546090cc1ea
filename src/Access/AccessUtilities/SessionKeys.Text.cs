using System;
using System.Text;
using Cyteno.Core.Services;

namespace AccessUtilities
{
    public static partial class SessionKeys
    {
        /// <summary>
        /// Encrypts a text of any length with the working session key: its UTF-8 bytes followed by
        /// a 4-byte CRC32 of them, as Base64. Empty on empty input or failure.
        /// </summary>
        public static string EncryptTextBySessionKey(string source)
        {
            if (string.IsNullOrEmpty(source)) return string.Empty;

            try
            {
                initWorkingSessionKeys();

                var data = Encoding.UTF8.GetBytes(source);
                var crc32 = new App.Devices.Crc32();
                crc32.Update(data, 0, data.Length);
                var plain = new byte[data.Length + 4];
                Array.Copy(data, plain, data.Length);
                Array.Copy(BitConverter.GetBytes(crc32.Checksum), 0, plain, data.Length, 4);

                lock (keyLock)
                {
                    return Convert.ToBase64String(sessionKey.EncryptCbc(plain, new byte[sessionKey.BlockSize / 8]));
                }
            }
            catch (Exception ex)
            {
                Log.Exception(LogTag, nameof(EncryptTextBySessionKey), ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// The reverse of EncryptTextBySessionKey. Empty on empty input, on any failure, or when the
        /// checksum does not match (text encrypted under another session key).
        /// </summary>
        public static string DecryptTextBySessionKey(string source)
        {
            if (string.IsNullOrEmpty(source)) return string.Empty;

            try
            {
                initWorkingSessionKeys();

                var plain = sessionKey.DecryptCbc(Convert.FromBase64String(source), new byte[sessionKey.BlockSize / 8]);
                if (plain.Length < 4) return string.Empty;

                var length = plain.Length - 4;
                var crc32 = new App.Devices.Crc32();
                crc32.Update(plain, 0, length);
                if (BitConverter.ToUInt32(plain, length) != crc32.Checksum) return string.Empty;

                return Encoding.UTF8.GetString(plain, 0, length);
            }
            catch (Exception ex)
            {
                Log.Exception(LogTag, nameof(DecryptTextBySessionKey), ex);
            }
            return string.Empty;
        }
    }
}
