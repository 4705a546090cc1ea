using System;
using System.Security.Cryptography;
using System.Text;
using AccessUtilities;
using Messages;
using Cyteno.Core.Services;

namespace Platform {
	public static partial class StringEncryption {

		private const string KeySeedKey = "com.cyrodor.access.KeySeed";
		private const string SaltKey = "com.cyrodor.accessSalt";
		private const string KeyDataKey = "com.cyrodor.accessKeydata";

		private const int Iterations = 5000;
		private const int KeyLength = 32;
		private const int SaltLength = 16;

		private static readonly string Tag;
		private static readonly object Locker;
		private static Aes cryptoKey;
		private static byte[] keyData = null;
		private const int MaxDecryptFailures = 10;

		private static int decryptFailures = 0;

		static StringEncryption() {
			Tag = typeof(StringEncryption).FullName;
			Locker = new object ();
			// The static constructor always ensures key material exists, so Encrypt and Decrypt
			// can assume a key once the type is loaded.
			reloadKeyMaterial ();
		}
			
		/// <summary>
		/// Only creates fresh random key and salt when no key is held; once keys are removed, the
		/// next call builds new ones, and text encrypted under the old key no longer decrypts.
		/// </summary>
		private static void reloadKeyMaterial(){
			if (cryptoKey == null) {
				createKeyMaterial (GenerateRandomKey (KeyLength), GenerateRandomKey (SaltLength));
			}
		}

		/// <summary>
		/// Decrypts the Base64-encoded <paramref name="source"/> string with the current key material.
		/// </summary>
		/// <returns>The decrypted string, or an empty string on failure.</returns>
		/// <param name="source">The encrypted input string.</param>
		public static string Decrypt(this string source) {
			if (string.IsNullOrEmpty (source)) {
				return string.Empty;
			}
			var output = string.Empty;
			try {
				reloadKeyMaterial ();
				var encrypted = Convert.FromBase64String (source);

				var decrypted = cryptoKey.DecryptCbc (encrypted, new byte[cryptoKey.BlockSize / 8]);

				output = Encoding.UTF8.GetString (decrypted, 0, decrypted.Length);
			} catch(CryptographicException ex){
				// The failure count is never reset in this class, so eleven cryptographic failures
				// in total, not in a row, trip the pause.
				decryptFailures++;
				if (decryptFailures > MaxDecryptFailures) {
					// Pausing happens once; while already paused, further failures only log and
					// still return an empty string.
					if (!SessionState.GetIsPaused ()) {
						Log.Exception (Tag, LogMessages.SecurityMngrDecryptCryptographicErrorExceed (), ex);

						SessionState.SetIsPaused (true);
						// The refresh callback is optional; a null callback is skipped.
						SessionState.GetInstance ().GetOnRefresh ()?.Invoke ();
						return string.Empty;
					}
				}

				if (cryptoKey != null) {
					Log.Debug (Tag, LogMessages.SecurityMngrDecryptCriticalKeyInfo () + cryptoKey.KeySize);
				}
				Log.Exception (Tag, string.Format(LogMessages.SecurityMngrDecryptCryptographicError (), source, decryptFailures), ex);

				return string.Empty;
			} catch(Exception ex){
				Log.Exception (Tag, LogMessages.SecurityMngrDecryptError (), ex);
			}
			return output;
		}

		/// <summary>
		/// Encrypts the <paramref name="source"/> string with the current key material.
		/// </summary>
		/// <returns>The resulting Base64-encoded encrypted string.</returns>
		/// <param name="source">The input string to encrypt.</param>
		public static string Encrypt(this string source) {
			if (string.IsNullOrEmpty (source)) {
				return string.Empty;
			}
			var result = string.Empty;
			try {
				reloadKeyMaterial ();
				var data = Encoding.UTF8.GetBytes (source);
				
				// Only the engine call is serialized; key reload above runs outside the lock.
				lock (Locker) {
					result = Convert.ToBase64String (cryptoKey.EncryptCbc (data, new byte[cryptoKey.BlockSize / 8]));
				}
			}catch(Exception ex){
				Log.Exception (Tag, LogMessages.SecurityMngrEncryptError (), ex);
			}
			return result;
		}

		/// <summary>
		/// Generates the random key based on the specified <paramref name="length"/> form.
		/// </summary>
		/// <returns>The random key.</returns>
		/// <param name="length">The length of the random key bytes to generate.</param>
		public static string GenerateRandomKey(int length){
			return Convert.ToBase64String(RandomNumberGenerator.GetBytes (length));
		}

		public static void RemoveKeysFromKeyChain(){
			Log.Debug (Tag, LogMessages.SecurityMngrRemoveAllKeysKeyChain ());
			Security.Remove (LogMessages.SecurityKeySeedName ());
			Security.Remove (LogMessages.SecuritySaltName ());
			Security.Remove (LogMessages.SecurityKeyDataName ());
			// Clearing both fields under the lock makes the next Encrypt or Decrypt generate new
			// key material.
			lock (Locker) {
				keyData = null;
				cryptoKey = null;
			}
		}
	}
}
