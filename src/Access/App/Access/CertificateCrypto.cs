namespace App.Access
{
    public static partial class CertificateCrypto
    {
        private const string ClassName = "CertificateManager";
        private const string SelfSignedCertificateFile = "selfsigned.crt";
        private const string SignatureAlgorithm = "SHA256WITHRSA";
        private const string CertificateStoreType = "Certificate/Collection";
        private const string CollectionType = "Collection";
        private const string KeyAlias = "issuer";

        /// <summary>
        /// Wraps the UTF-8 text in a CMS enveloped-data structure addressed to the certificate's
        /// public key, with AES-128-CBC as the content cipher, and returns the DER encoding as
        /// Base64.
        /// </summary>
        public static string EncryptEnvelope(string content, byte[] certificateData)
        {
            var cert = ParseCertificate(certificateData);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);
            var gen = new Org.BouncyCastle.Cms.CmsEnvelopedDataGenerator();
            gen.AddKeyTransRecipient(cert);
            var envelopedContent = gen.Generate(new Org.BouncyCastle.Cms.CmsProcessableByteArray(bytes), Org.BouncyCastle.Cms.CmsEnvelopedGenerator.Aes128Cbc);
            return System.Convert.ToBase64String(envelopedContent.GetEncoded());
        }

        /// <summary>
        /// Expects the layout [256-byte RSA block][16-byte IV][AES-CBC ciphertext]; the 256-byte
        /// block matches a 2048-bit RSA modulus. For a 400-byte input the ciphertext is 400 - 256 -
        /// 16 = 128 bytes.
        /// </summary>
        private static string DecryptHybrid(byte[] data, Org.BouncyCastle.Crypto.ICipherParameters key)
        {
            var ms = new System.IO.MemoryStream(data);
            byte[] encryptedKey = new byte[256];
            ms.Read(encryptedKey, 0, encryptedKey.Length);
            byte[] iv = new byte[16];
            ms.Read(iv, 0, iv.Length);
            // Inputs shorter than 272 bytes give a negative length here, so the array allocation
            // throws.
            byte[] ciphertext = new byte[data.Length - iv.Length - encryptedKey.Length];
            ms.Read(ciphertext, 0, ciphertext.Length);
            var pkcs1Engine = new Org.BouncyCastle.Crypto.Encodings.Pkcs1Encoding(new Org.BouncyCastle.Crypto.Engines.RsaEngine());
            pkcs1Engine.Init(false, key);
            // Recovers the AES key, which sits PKCS#1-padded inside the first block.
            byte[] aesKey = pkcs1Engine.ProcessBlock(encryptedKey, 0, encryptedKey.Length);
            var aes = new Org.BouncyCastle.Crypto.Paddings.PaddedBufferedBlockCipher(new Org.BouncyCastle.Crypto.Modes.CbcBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine()), new Org.BouncyCastle.Crypto.Paddings.Pkcs7Padding());
            var parameters = new Org.BouncyCastle.Crypto.Parameters.ParametersWithIV(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(aesKey), iv);
            aes.Init(false, parameters);
            // GetOutputSize is an upper bound, so the buffer can be longer than the plaintext once
            // padding is removed.
            byte[] decryptedArray = new byte[aes.GetOutputSize(ciphertext.Length)];
            int totalLength = aes.ProcessBytes(ciphertext, decryptedArray, 0);
            totalLength += aes.DoFinal(decryptedArray, totalLength);
            // Decodes just the bytes written, so any slack past the unpadded length is skipped.
            return System.Text.Encoding.UTF8.GetString(decryptedArray, 0, totalLength);
        }

        /// <summary>
        /// Produces Base64 CMS signed data with the content embedded. When encrypt is true, the
        /// content is first enveloped for recipientCertificate, so the signature covers the Base64
        /// envelope rather than the plain text.
        /// </summary>
        public static string SignPayload(string content, System.IO.Stream pkcs12Stream, string password, bool encrypt = false, byte[] recipientCertificate = null)
        {
            var p12 = new Org.BouncyCastle.Pkcs.Pkcs12Store(pkcs12Stream, password.ToCharArray());
            var key = p12.GetKey(Resources.StringTable.GetString15()).Key;
            var myCert = p12.GetCertificate(Resources.StringTable.GetString15()).Certificate;
            var list = new System.Collections.Generic.List<Org.BouncyCastle.X509.X509Certificate>();
            // The store is built from this list, so a missing certificate under the alias leaves
            // it empty.
            if (myCert != null)
                list.Add(myCert);
            var col = new Org.BouncyCastle.X509.Store.X509CollectionStoreParameters(list);
            var store = Org.BouncyCastle.X509.Store.X509StoreFactory.Create(Resources.StringTable.GetString16(), col);
            var signatureFactory = new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory(Resources.StringTable.GetString17(), key);
            if (encrypt)
            {
                content = EncryptEnvelope(content, recipientCertificate);
            }
            var cmsData = new Org.BouncyCastle.Cms.CmsProcessableByteArray(System.Text.Encoding.UTF8.GetBytes(content));
            var signGen = new Org.BouncyCastle.Cms.CmsSignedDataGenerator();
            signGen.AddSignerInfoGenerator(new Org.BouncyCastle.Cms.SignerInfoGeneratorBuilder().Build(signatureFactory, myCert));
            signGen.AddCertificates(store);

            // Passing true embeds the content, which lets the GetVerifiedContent path read it back
            // later through SignedContent.
            var cmsSignedData = signGen.Generate(cmsData, true);

            return System.Convert.ToBase64String(cmsSignedData.GetEncoded());
        }

        /// <summary>
        /// Returns the embedded content only when every signer verifies against every certificate
        /// in the message and also against trustedCertificate. Otherwise it returns null, including
        /// on any parse or verify exception.
        /// </summary>
        private static Org.BouncyCastle.Cms.CmsProcessable GetVerifiedContent(string signedData, Org.BouncyCastle.X509.X509Certificate trustedCertificate)
        {
            Org.BouncyCastle.Cms.CmsProcessable signedContent = null;
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                bool isValidSignature = true;
                int verifiedCount = 0;
                var cmsSignedData = new Org.BouncyCastle.Cms.CmsSignedData(System.Convert.FromBase64String(signedData));
                var certificates = cmsSignedData.GetCertificates(Resources.StringTable.GetString18()).GetMatches(new Org.BouncyCastle.X509.Store.X509CertStoreSelector());
                var signers = cmsSignedData.GetSignerInfos().GetSigners();
                foreach (var item in certificates)
                {
                    var certificate = item as Org.BouncyCastle.X509.X509Certificate;
                    foreach (var signer in signers)
                    {
                        var signerInformation = signer as Org.BouncyCastle.Cms.SignerInformation;

                        // Both keys have to verify the same signer, so an embedded certificate
                        // that differs from trustedCertificate fails the whole message.
                        if (!signerInformation.Verify(certificate.GetPublicKey()) || !signerInformation.Verify(trustedCertificate.GetPublicKey()))
                        {
                            isValidSignature = false;
                            break;
                        }
                        verifiedCount++;
                    }
                }
                // A message with no certificates or no signers leaves verifiedCount at 0 and is
                // rejected.
                if (isValidSignature && verifiedCount > 0)
                {
                    signedContent = cmsSignedData.SignedContent;
                }
            }
            catch (System.Exception e)
            {
                AccessHelpers.LogDebug(Resources.StringTable.GetString19() + methodName, Resources.StringTable.GetString20() + e.Message + Resources.StringTable.GetString21() + e.StackTrace);
            }
            return signedContent;
        }

        /// <summary>
        /// Returns an empty string when verification fails. With decrypt set, the verified text is
        /// passed on as the ciphertext to DecryptWithPrivateKey.
        /// </summary>
        private static string ReadVerifiedContent(string signedData, Org.BouncyCastle.X509.X509Certificate certificate, bool decrypt = false, byte[] privateKey = null)
        {
            string plainContent = string.Empty;
            Org.BouncyCastle.Cms.CmsProcessable signedContent = GetVerifiedContent(signedData, certificate);

            if (signedContent != null)
            {
                using (var stream = new System.IO.MemoryStream())
                {
                    signedContent.Write(stream);
                    stream.Position = 0;

                    using (var sr = new System.IO.StreamReader(stream))
                    {
                        // StreamReader detects the encoding and defaults to UTF-8, which matches
                        // how SignPayload encodes the content.
                        plainContent = sr.ReadToEnd();
                        sr.Close();
                    }
                }

                if (decrypt)
                {
                    plainContent = DecryptWithPrivateKey(plainContent, privateKey);
                }
            }
            return plainContent;
        }

        /// <summary>
        /// An empty array, never null, means the content was not verified. DecryptHybrid then fails
        /// on it, and the caller's catch handles that.
        /// </summary>
        private static byte[] ReadVerifiedBytes(string signedData, Org.BouncyCastle.X509.X509Certificate certificate)
        {
            Org.BouncyCastle.Cms.CmsProcessable signedContent = GetVerifiedContent(signedData, certificate);
            if (signedContent != null)
            {
                using (var stream = new System.IO.MemoryStream())
                {
                    signedContent.Write(stream);
                    stream.Position = 0;
                    return stream.ToArray();
                }
            }
            return new byte[0];
        }

        /// <summary>
        /// Returns an empty string when anything fails, since exceptions are logged and swallowed.
        /// </summary>
        public static string DecryptWithStoredKey(string signedData)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            string encryptedString = string.Empty;
            try
            {
                var cert = LoadLocalCertificate();
                // The hybrid block is unwrapped with the stored certificate's key as the cipher
                // parameters.
                encryptedString = DecryptHybrid(ReadVerifiedBytes(signedData, cert), cert.GetPublicKey());
            }
            catch (System.Exception e)
            {
                AccessHelpers.LogDebug(Resources.StringTable.GetString22(), methodName + Resources.StringTable.GetString23() + e.Message + Resources.StringTable.GetString24() + e.StackTrace);
            }
            return encryptedString;
        }

        public static string ExtractSignedContent(string signedData)
        {
            var cert = LoadRootCertificate();
            return ReadVerifiedContent(signedData, cert);
        }

        /// <summary>
        /// Tries each stored credential pair in order and returns the first non-empty result. It
        /// returns an empty string if there are no pairs or none succeed.
        /// </summary>
        public static string ExtractWithCredentialPairs(string signedData)
        {
            string plainContent = string.Empty;
            var keys = LoadCredentialKeyPairs();
            for (int i = 0; keys != null && i < keys.Count; i++)
            {
                var keyPair = keys[i];
                var cert = ParseCertificate(keyPair.Certificate);
                plainContent = ReadVerifiedContent(signedData, cert, true, keyPair.PrivateKey);
                if (!string.IsNullOrEmpty(plainContent))
                {
                    break;
                }
            }
            return plainContent;
        }

        private static Org.BouncyCastle.X509.X509Certificate ParseCertificate(byte[] data)
        {
            var ms = new System.IO.MemoryStream(data);
            return new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(ms);
        }

        /// <summary>
        /// This is a self-check: the stored certificate must verify against its own public key and
        /// be inside its validity window.
        /// </summary>
        public static bool IsStoredCertificateValid()
        {
            var cert = LoadLocalCertificate();
            return VerifyCertificate(cert, cert.GetPublicKey());
        }

        /// <summary>
        /// The new root is stored only if it is signed by the local certificate and that local
        /// certificate passes its own self-check.
        /// </summary>
        public static bool VerifyAndStoreCertificate(byte[] certificateData)
        {
            var cert = ParseCertificate(certificateData);
            if (IsStoredCertificateValid())
            {
                var rootCert = LoadLocalCertificate();
                bool result = VerifyCertificate(cert, rootCert.GetPublicKey());
                if (result)
                {
                    SaveRootCertificate(cert);
                }
                return result;
            }
            return false;
        }

        /// <summary>
        /// Every pair's certificate must be signed by the stored root before the list is saved. An
        /// empty list leaves result false, so nothing is saved and false is returned.
        /// </summary>
        public static bool VerifyCredentialPairs(System.Collections.Generic.IList<com.cyrodor.wallet.sdk.lib.Models.CredentialKeyPair> keyPairs)
        {
            if (keyPairs != null)
            {
                bool result = false;
                for (int i = 0; i < keyPairs.Count; i++)
                {
                    result = IsSignedByRoot(keyPairs[i].Certificate);
                    if (!result)
                    {
                        break;
                    }
                }
                if (result)
                {
                    SaveCredentialKeyPairs(keyPairs);
                }
                return result;
            }
            return false;
        }

        private static bool IsSignedByRoot(byte[] certificateData)
        {
            var selfCert = LoadRootCertificate();
            // Without a stored root, every credential certificate is rejected.
            return selfCert != null && VerifyCertificate(ParseCertificate(certificateData), selfCert.GetPublicKey());
        }

        /// <summary>
        /// Checks the validity period against UTC now, then the signature over the TBS bytes using
        /// the certificate's own signature algorithm. Any exception, expiry included, returns
        /// false.
        /// </summary>
        private static bool VerifyCertificate(Org.BouncyCastle.X509.X509Certificate certificate, Org.BouncyCastle.Crypto.AsymmetricKeyParameter publicKey)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                certificate.CheckValidity(System.DateTime.UtcNow);
                var message = certificate.GetTbsCertificate();
                var signer = Org.BouncyCastle.Security.SignerUtilities.GetSigner(certificate.SigAlgName);
                signer.Init(false, publicKey);
                signer.BlockUpdate(message, 0, message.Length);
                return signer.VerifySignature(certificate.GetSignature());
            }
            catch (System.Exception e)
            {
                AccessHelpers.LogDebug(Resources.StringTable.GetString19() + methodName, Resources.StringTable.GetString20() + e.Message + Resources.StringTable.GetString21() + e.StackTrace);
                return false;
            }
        }

        public static void SaveLocalCertificate(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            var str = System.Convert.ToBase64String(certificate.GetEncoded());
            SecureStorage.SetValue(SecureStorage.GetCertificateKey(), str);
        }

        /// <summary>
        /// On first use, when nothing is stored, it falls back to the embedded certificate and
        /// persists it, so later loads read it from storage.
        /// </summary>
        public static Org.BouncyCastle.X509.X509Certificate LoadLocalCertificate()
        {
            var strCert = SecureStorage.GetValue(SecureStorage.GetCertificateKey());
            if (strCert == null)
            {
                var cert = ParseCertificate(AccessHelpers.ReadEmbeddedResource(Resources.StringTable.GetString25()));
                SaveLocalCertificate(cert);
                return cert;
            }
            return ParseCertificate(System.Convert.FromBase64String(strCert.ToString()));
        }

        public static void SaveRootCertificate(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            var str = System.Convert.ToBase64String(certificate.GetEncoded());
            SecureStorage.SetValue(SecureStorage.GetRootCertKey(), str);
        }

        /// <summary>
        /// Returns null when no root has been stored yet. There is no embedded fallback, unlike
        /// LoadLocalCertificate.
        /// </summary>
        public static Org.BouncyCastle.X509.X509Certificate LoadRootCertificate()
        {
            var strCert = SecureStorage.GetValue(SecureStorage.GetRootCertKey());
            if (strCert == null)
            {
                return null;
            }
            return ParseCertificate(System.Convert.FromBase64String(strCert.ToString()));
        }

        public static void SaveCredentialKeyPairs(System.Collections.Generic.IList<com.cyrodor.wallet.sdk.lib.Models.CredentialKeyPair> keyPairs)
        {
            SecureStorage.SetValue(SecureStorage.GetKeyListKey(), keyPairs);
        }

        public static System.Collections.Generic.IList<com.cyrodor.wallet.sdk.lib.Models.CredentialKeyPair> LoadCredentialKeyPairs()
        {
            var keys = SecureStorage.GetValue(SecureStorage.GetKeyListKey());
            if (keys == null)
            {
                return null;
            }
            // Yields null if the stored object is not an IList of pairs, such as after a round
            // trip through persistence that returns another type.
            return keys as System.Collections.Generic.IList<com.cyrodor.wallet.sdk.lib.Models.CredentialKeyPair>;
        }
    }
}
