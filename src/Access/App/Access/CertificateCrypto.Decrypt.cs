namespace App.Access
{
    public static partial class CertificateCrypto
    {
        /// <summary>
        /// Opens Base64 content encrypted for this device: the hybrid layout read with the stored
        /// private key.
        /// </summary>
        private static string DecryptWithPrivateKey(string content, byte[] privateKey)
        {
            var key = Org.BouncyCastle.Security.PrivateKeyFactory.CreateKey(privateKey);
            return DecryptHybrid(System.Convert.FromBase64String(content), key);
        }
    }
}
