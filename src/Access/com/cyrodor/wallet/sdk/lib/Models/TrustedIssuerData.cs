/*
 * Builds trusted-issuer data from a JSON string by handing a JSONObject to the inherited Parse.
 * fieldMap links server keys to property names, and parseList turns the CERT_AND_KEYS array into
 * CredentialKeyPair objects. Every Base64 string property decodes itself into a matching byte
 * array when set. Each CredentialKeyPair holds a certificate and a private key in that same paired
 * form.
 */
using System;
using System.Collections.Generic;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class CredentialKeyPair : BaseIdentity
    {
        public const string CERTIFICATE_KEY = "CERTIFICATE";
        public const string PRIVATE_KEY_KEY = "KEY";

        public byte[] Certificate { get; set; }
        private String iCertificateBase64Str = string.Empty;
        public String CertificateBase64Str
        {
            get => iCertificateBase64Str;
            set
            {
                // FromBase64String runs before the string field is stored, so an invalid or null
                // value throws and leaves both the bytes and the old string as they were.
                Certificate = Convert.FromBase64String(value);
                iCertificateBase64Str = value;
            }
        }

        public byte[] PrivateKey { get; set; }

        private String iPrivateKeyBase64Str = string.Empty;
        public String PrivateKeyBase64Str
        {
            get => iPrivateKeyBase64Str;
            set
            {
                PrivateKey = Convert.FromBase64String(value);
                iPrivateKeyBase64Str = value;
            }
        }

        protected override IDictionary<string, string> fieldMap()
        {
            // Extends the base map rather than replacing it; entries added here override any base
            // entry with the same key.
            var map = base.fieldMap();
            map[CERTIFICATE_KEY] = nameof(CertificateBase64Str);
            map[PRIVATE_KEY_KEY] = nameof(PrivateKeyBase64Str);

            return map;
        }

    }

    public class TrustedIssuerData : BaseIdentity
    {
        public const string ISSUER_DATA_KEY = "ISSUER_DATA";
        public const string SWDK_CERTIFICATE_KEY = "SWDK_CERTIFICATE";
        public const string CERT_AND_KEYS_KEY = "CERT_AND_KEYS";

        private string iIssuerDataBase64Str = string.Empty;
        public string IssuerDataBase64Str
        {
            get => iIssuerDataBase64Str;
            // Private setter, so the Base64 text and IssuerData can only change together, from
            // inside this class.
            private set
            {
                IssuerData = Convert.FromBase64String(value);
                iIssuerDataBase64Str = value;
            }
        }

        /// <summary>
        /// Null until IssuerDataBase64Str is set, while the string itself starts as empty text.
        /// </summary>
        public byte[] IssuerData { get; private set; }

        private string iSwdkCertificateBase64Str = string.Empty;
        public string SwdkCertificateBase64Str
        {
            get => iSwdkCertificateBase64Str;
            private set
            {
                SwdkCertificate = Convert.FromBase64String(value);
                iSwdkCertificateBase64Str = value;
            }
        }

        public byte[] SwdkCertificate { get; private set; }

        public IList<CredentialKeyPair> CertAndKeys { get; set; }

        public TrustedIssuerData(String json) {
            this.Parse(new JSONObject(json));
        }

        protected override void parseList(string serverKey, JSONArray array)
        {
            // Base handling runs first for every key; only CERT_AND_KEYS is also turned into
            // CredentialKeyPair objects, replacing any earlier list.
            base.parseList(serverKey, array);

            if (serverKey == CERT_AND_KEYS_KEY)
            {
                CertAndKeys = genericParse<CredentialKeyPair>(array);
            }
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[ISSUER_DATA_KEY] = nameof(IssuerDataBase64Str);
            map[SWDK_CERTIFICATE_KEY] = nameof(SwdkCertificateBase64Str);
            map[CERT_AND_KEYS_KEY] = nameof(CertAndKeys);

            return map;
        }
    }
}
