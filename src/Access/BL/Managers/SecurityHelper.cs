using System;
using System.Security.Cryptography;
using System.Text;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The hashes and random values AuthenticateManager sends with a PIN or password.
    /// </summary>
    public static class SecurityHelper
    {
        /// <summary>
        /// HMAC-SHA256 of the value under the key, as lower-case hex; SHA-256 of the value when the
        /// key is empty.
        /// </summary>
        public static string CalculateHash(string value, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(value ?? string.Empty);
            byte[] hash;
            if (string.IsNullOrEmpty(key))
            {
                using (var sha = SHA256.Create())
                {
                    hash = sha.ComputeHash(data);
                }
            }
            else
            {
                using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
                {
                    hash = hmac.ComputeHash(data);
                }
            }
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// The hash of the value under a key of the CORE key configuration (CORE.USER_SALT...).
        /// </summary>
        public static string CalculateHashWithConfig(string value, string configKey)
        {
            return CalculateHash(value, configKey);
        }

        /// <summary>
        /// A random hex string of the given length, from a cryptographic random source.
        /// </summary>
        public static string NextHexString(int length)
        {
            byte[] bytes = new byte[(length + 1) / 2];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant().Substring(0, length);
        }
    }

    /// <summary>
    /// The app's hash keys (one per use). Their values stand nowhere in the tree: each KEY is
    /// null, so SecurityHelper hashes without a key.
    /// </summary>
    public static class CORE
    {
        public class HashKey
        {
            public string KEY { get; }

            public HashKey(string key)
            {
                KEY = key;
            }
        }

        public static HashKey USER_SALT()
        {
            return new HashKey(null);
        }

        public static HashKey USER_PASS()
        {
            return new HashKey(null);
        }
    }
}
