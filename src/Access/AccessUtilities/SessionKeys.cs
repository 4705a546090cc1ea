/*
 * Holds an in-memory AES session key and decrypts Base64 text with it. A CRC32 over the decrypted
 * bytes is checked before the result is accepted. The key is created lazily from random key and
 * salt strings. Once the saved timestamp is a day or more away from now, the stored key entries
 * are dropped and the timestamp reset. Each decryption re-runs that check first, so a long-running
 * process gets a fresh key.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Messages;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace AccessUtilities
{
    public static partial class SessionKeys
    {
        const string KeySeedName = "com.cyrodor.access.sessionKey.KeySeed";
        const string KeySaltName = "com.cyrodor.access.sessionKey.KeySalt";
        const string KeyDataName = "com.cyrodor.access.sessionKey.KeyData";
        const string CrcName = "com.cyrodor.access.sessionKey.Crc";
        const string TimeName = "com.cyrodor.access.sessionKey.Time";

        const int KeyDerivationIterations = 5000;
        const int KeyLength = 32;
        const int SaltLength = 16;

        static readonly string LogTag;
        static readonly object keyLock;

        static Aes sessionKey;
        static byte[] keyData = null;


        /// <summary>
        /// Runs the age check and key creation once, when the class is first used.
        /// </summary>
        static SessionKeys()
        {
            LogTag = typeof(SessionKeys).FullName;
            keyLock = new object();

            initWorkingSessionKeys();
        }

        static void CheckPurgeWorkingSessionKeys()
        {
            // The stored time is kept as Java-style ticks.
            var timeOfSessionKeys = Cyteno.Core.Extensions.DateTimes.FromJavaTicks(Cyteno.Core.Services.Security.LoadString(LogMessages.bl(), false).ToLong());
            // TimeSpan.Days is the whole-day part, so a purge happens once 24 hours have passed,
            // or when the stored time lies 24 hours or more in the future. It does not happen at
            // midnight.
            if ((System.DateTime.Now - timeOfSessionKeys).Days != 0)
            {
                //next day, issue a new session key
                RemoveSessionKeysFromKeyChain();

                //time of session key is current time
                Cyteno.Core.Services.Security.Save(LogMessages.bl(), Cyteno.Core.Extensions.DateTimes.ToJavaTicks(System.DateTime.Now).ToString(), false);
            }
        }

        static void initWorkingSessionKeys()
        {
            CheckPurgeWorkingSessionKeys();
            if (sessionKey == null)
            {
                // Example: a 32-byte key and a 16-byte salt arrive as Base64 strings of 44 and 24
                // characters.
                createKeyMaterial(GenerateRandomKey(KeyLength), GenerateRandomKey(SaltLength));
            }
        }

        public static string DecryptBySessionKey(this string source)
        {
            if (string.IsNullOrEmpty(source)) return string.Empty;

            string retval = string.Empty;

            try
            {
                initWorkingSessionKeys();

                var encryptedBytes = Convert.FromBase64String(source);

                // Decrypts in CBC mode with an initialisation vector one block long, which is 16
                // bytes for AES.
                var plain = sessionKey.DecryptCbc(encryptedBytes, new byte[sessionKey.BlockSize / 8]);
                if (!isGoodPin(plain)) return string.Empty;
                // Only the first 32 bytes become the result. Any decoding or decryption error is
                // logged and yields an empty string.
                retval = Encoding.UTF8.GetString(plain, 0, KeyLength);
            }
            catch (Exception ex)
            {
                Log.Exception(LogTag, LogMessages.aM(), ex);
            }
            return retval;
        }

        /// <summary>
        /// Expects at least 36 bytes: a 32-byte value followed by its CRC32 as a 4-byte integer in
        /// the platform's byte order. A shorter buffer throws inside and returns false.
        /// </summary>
        static bool isGoodPin(byte[] pin)
        {
            bool retval = true;
            try
            {
                //validate
                var crc = System.BitConverter.ToUInt32(pin, KeyLength);
                var crc32 = new App.Devices.Crc32();
                crc32.Update(pin, 0, KeyLength);
                var computeCrc = crc32.Checksum;

                if (crc != computeCrc)
                {
                    retval = false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return retval;
        }



        public static string GenerateRandomKey(int length)
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(length));
        }

        /// <summary>
        /// Clearing the in-memory key under the lock makes the next call create fresh key material.
        /// </summary>
        public static void RemoveSessionKeysFromKeyChain()
        {
            Log.Debug(LogTag, LogMessages.bP());
            //remove all items and reset key materials
            Cyteno.Core.Services.Security.Remove(LogMessages.bN());
            Cyteno.Core.Services.Security.Remove(LogMessages.bn());
            Cyteno.Core.Services.Security.Remove(LogMessages.bM());
            Cyteno.Core.Services.Security.Remove(LogMessages.bo());
            Cyteno.Core.Services.Security.Remove(LogMessages.bl());

            lock (keyLock)
            {
                keyData = null;
                sessionKey = null;
            }
        }
    }
}
