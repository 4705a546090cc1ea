using System;
using System.Security.Cryptography;
using Cyteno.Core.Services;

namespace Platform {
	public static partial class StringEncryption {

		/// <summary>
		/// Keeps the seed and salt that the keychain holds; only when it holds none are the given ones
		/// saved. The key is derived from them, so text encrypted before a restart still decrypts.
		/// </summary>
		private static void createKeyMaterial(string keySeed, string salt){
			lock (Locker) {
				var savedSeed = Security.LoadString (KeySeedKey, false);
				var savedSalt = Security.LoadString (SaltKey, false);
				if (string.IsNullOrEmpty (savedSeed) || string.IsNullOrEmpty (savedSalt)) {
					Security.Save (KeySeedKey, keySeed, false);
					Security.Save (SaltKey, salt, false);
				} else {
					keySeed = savedSeed;
					salt = savedSalt;
				}
				keyData = Rfc2898DeriveBytes.Pbkdf2 (Convert.FromBase64String (keySeed), Convert.FromBase64String (salt), Iterations, HashAlgorithmName.SHA1, KeyLength);
				Security.Save (KeyDataKey, keyData, false);
				var key = Aes.Create ();
				key.Key = keyData;
				cryptoKey = key;
			}
		}
	}
}
