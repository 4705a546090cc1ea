/*
 * Groups four role-specific CertificateData entries with a CHUID string, mapping the server keys
 * onto those properties. The CERTIFICATES_KEY value fills the inherited ID.
 */
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models {
    public class Certificate : BaseIdentity {
        private const String TAG = "[com.cyrodor.Access.Models.Certificate]";

        public const string AUTHENTICATION = "AUTHENTICATION";
        public const string CARD_AUTHENTICATION = "CARD_AUTHENTICATION";
        public const string CERTIFICATES_KEY = "CERTIFICATES_KEY";
        public const string CHUID_API = "CHUID";
        public const string ENCRYPTION = "ENCRYPTION";
        public const string SIGNING = "SIGNING";

        //
        // Properties
        //
        public CertificateData Authentication {get;set;}
        public CertificateData CardAuthentication {get;set;}
        [IgnoreComparision]
        public string CHUID { get; set; }
        public CertificateData Encryption {get;set;}
        public CertificateData Signing {get;set;}

        // Map For DataBase Protocol
        protected override System.Collections.Generic.IDictionary<string, string> fieldMap() {
            var retVal = base.fieldMap();

            retVal[AUTHENTICATION] = "Authentication";
            retVal[CARD_AUTHENTICATION] = "CardAuthentication";
            retVal[ENCRYPTION] = "Encryption";
            retVal[SIGNING] = "Signing";
            retVal[CERTIFICATES_KEY] = "ID";
            // The constant's value "CHUID" matches the property name, so it serves as both key and
            // target.
            retVal[CHUID_API] = CHUID_API;
            return retVal;
        }
    }
}
