using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Firmware
{
    /// <summary>
    /// Wraps and unwraps data with an AES key (ECB, PKCS#7 padding), as the U2F applet does with
    /// its key handles; Decrypt gives back exactly what Encrypt was given.
    /// </summary>
    public static class AesHelper
    {
        private const string Transformation = "AES/ECB/PKCS7Padding";

        public static byte[] Encrypt(byte[] key, byte[] data)
        {
            return Process(true, key, data);
        }

        public static byte[] Decrypt(byte[] key, byte[] data)
        {
            return Process(false, key, data);
        }

        private static byte[] Process(bool forEncryption, byte[] key, byte[] data)
        {
            IBufferedCipher cipher = CipherUtilities.GetCipher(Transformation);
            cipher.Init(forEncryption, new KeyParameter(key));
            return cipher.DoFinal(data);
        }
    }
}
