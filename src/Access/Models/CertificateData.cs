/*
 * Holds one certificate's fields as sent by the server, with fieldMap linking server keys to
 * property names. GetKeyPair turns the base64 PrivateKey and Cert strings into a BouncyCastle key
 * pair and caches the first successful result in iKeyPair. FileName and FilePassword carry
 * DataMember names but are left out of Newtonsoft JSON output by JsonIgnore.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Cyteno.Core.Extensions;


namespace com.cyrodor.Access.Models {
    public class CertificateData : BaseIdentity {
        public const string BASIC_CONST_KEY = "BASIC_CONST";
        public const string CERT_KEY = "CERT";
        public const string CREATE_DATE_KEY = "CREATE_DATE";
        public const string END_DATE_KEY = "END_DATE";
        public const string ERROR = "ERROR";
        public const string ISSUER_NAME_KEY = "ISSUER_NAME";
        public const string KEY_USAGE_KEY = "KEY_USAGE";
        public const string KEY_USAGE_EXT_KEY = "KEY_USAGE_EXT";
        public const string MESSAGE = "MESSAGE";
        public const string P12_KEY = "P12";
        public const string PRIVATE_KEY_KEY = "PRIVATE_KEY";
        public const string SIG_ALG_KEY = "SIG_ALG";
        public const string SIG_ALG_NAME_KEY = "SIG_ALG_NAME";
        public const string SIG_ALG_OLD_KEY = "SIG_ALG_OLD";
        public const string SIG_KEY = "SIG";
        public const string START_DATE_KEY = "START_DATE";
        public const string STATUS_KEY = "STATUS";
        public const string SUBJECT_NAME_KEY = "SUBJECT_NAME";
        public const string TBS_CERT_KEY = "TBS_CERT";
        public const string VERSION_KEY = "VERSION";


        //
        // Properties
        //
        public int BasicConst {get;set;}
        public string Cert {get;set;}
        public DateTime CreateDate {get;set;}
        public DateTime EndDate {get;set;}
        public string Error {get;set;}
        public string IssuerName {get;set;}
        public string KeyUsage {get;set;}
        public string KeyUsageExt {get;set;}
        public string Message {get;set;}
        public string P12 {get;set;}
        public string PrivateKey {get;set;}
        public string SerialNumber {get;set;}
        public string Sig {get;set;}
        public string SigAlg {get;set;}
        public string SigAlgName {get;set;}
        public string SigAlgOld {get;set;}
        public DateTime StartDate {get;set;}
        public string Status {get;set;}
        public string SubjectName {get;set;}
        public string TbsCert {get;set;}
        public int Version {get;set;}
        /// <summary>
        /// Serialized under U_R_L through DataMember, while JsonIgnore keeps Newtonsoft from
        /// writing it.
        /// </summary>
        [DataMember(Name = "U_R_L")]
        [JsonIgnore]
        // This field mainly use in PUT, POST
        public string FileName {get;set;}
        [DataMember(Name = "PASSPHRASE")]
        [JsonIgnore]
        public string FilePassword {get;set;}

        // Map For DataBase Protocol
        protected override System.Collections.Generic.IDictionary<string, string> fieldMap() {
            var retVal = base.fieldMap();

            retVal[BASIC_CONST_KEY] = "BasicConst";
            retVal[CERT_KEY] = "Cert";
            retVal[CREATE_DATE_KEY] = "CreateDate";
            retVal[END_DATE_KEY] = "EndDate";
            retVal[ERROR] = "Error";
            retVal[ISSUER_NAME_KEY] = "IssuerName";
            retVal[KEY_USAGE_KEY] = "KeyUsage";
            retVal[KEY_USAGE_EXT_KEY] = "KeyUsageExt";
            retVal[MESSAGE] = "Message";
            // The key's value "P12" equals the property name, so the constant serves as both.
            retVal[P12_KEY] = P12_KEY;
            retVal[PRIVATE_KEY_KEY] = "PrivateKey";
            retVal[SIG_KEY] = "Sig";
            retVal[SIG_ALG_KEY] = "SigAlg";
            retVal[SIG_ALG_NAME_KEY] = "SigAlgName";
            retVal[SIG_ALG_OLD_KEY] = "SigAlgOld";
            retVal[START_DATE_KEY] = "StartDate";
            retVal[STATUS_KEY] = "Status";
            retVal[SUBJECT_NAME_KEY] = "SubjectName";
            retVal[TBS_CERT_KEY] = "TbsCert";
            retVal[VERSION_KEY] = "Version";

            return retVal;
        }

        /// <summary>
        /// Caches the pair; once set, later changes to PrivateKey or Cert are not reflected.
        /// </summary>
        private AsymmetricCipherKeyPair iKeyPair;

        /// <summary>
        /// Returns null when either string is missing or parsing yields null; a null result is not
        /// cached, so the next call tries again.
        /// </summary>
        public AsymmetricCipherKeyPair GetKeyPair() {
            if (iKeyPair == null) {
                if (!this.PrivateKey.IsNullOrEmpty() && !this.Cert.IsNullOrEmpty()) {
                    // Convert.FromBase64String throws FormatException on malformed input, and the
                    // cast throws InvalidCastException if the decoded key is not an RSA private
                    // CRT key.
                    var privateKey = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(this.PrivateKey));
                    var certBytes = Convert.FromBase64String(this.Cert);
                    // The certificate bytes are parsed as an X.509 certificate, whose public key
                    // becomes the public half of the pair.
                    var certificate = new X509CertificateParser().ReadCertificate(certBytes);
                    if (privateKey == null || certificate == null) {
                        iKeyPair = null;
                    } else {
                        // The certificate's public key is the public part of the pair.
                        iKeyPair = new AsymmetricCipherKeyPair(certificate.GetPublicKey(), privateKey);
                    }
                } else {
                    iKeyPair = null;
                }   
            }
            return iKeyPair;
        }
    }
}
