using System;
using System.Security.Cryptography;
using Cyteno.Core.Services;

namespace AccessUtilities
{
    public static partial class SessionKeys
    {
        /// <summary>
        /// Keeps the seed and salt that the keychain holds; only when it holds none are the given ones
        /// saved. The session key is derived from them until RemoveSessionKeysFromKeyChain drops them.
        /// </summary>
        static void createKeyMaterial(string keySeed, string salt)
        {
            lock (keyLock)
            {
                var savedSeed = Security.LoadString(KeySeedName, false);
                var savedSalt = Security.LoadString(KeySaltName, false);
                if (string.IsNullOrEmpty(savedSeed) || string.IsNullOrEmpty(savedSalt))
                {
                    Security.Save(KeySeedName, keySeed, false);
                    Security.Save(KeySaltName, salt, false);
                }
                else
                {
                    keySeed = savedSeed;
                    salt = savedSalt;
                }
                keyData = Rfc2898DeriveBytes.Pbkdf2(Convert.FromBase64String(keySeed), Convert.FromBase64String(salt), KeyDerivationIterations, HashAlgorithmName.SHA1, KeyLength);
                Security.Save(KeyDataName, keyData, false);
                var key = Aes.Create();
                key.Key = keyData;
                sessionKey = key;
            }
        }
    }
}
