/*
 * Holds certificate data as plain settable models. CertificateDataV2 carries one certificate's
 * fields alongside Error, Message and Status strings, and CertificateV2 groups four such entries
 * with a CHUID string. Neither class checks or converts what it is given, and every value is
 * stored as passed. Numbers and dates are nullable, so an unset value stays null rather than
 * reading as zero.
 */
using System;

namespace com.cyrodor.wallet.authV2.Models.Certificate
{
    /// <summary>
    /// One certificate's data. Besides the certificate fields it holds Error, Message and Status
    /// strings, so one object can carry an outcome as well as the certificate itself.
    /// </summary>
    public class CertificateDataV2
    {
        //
        // Summary:
        //     Basic Constraints
        public int? BasicConst { get; set; }
        //
        // Summary:
        //     Cert
        public string Cert { get; set; }
        //
        // Summary:
        //     Create Date
        public long? CreateDate { get; set; }
        //
        // Summary:
        //     End Date
        public long? EndDate { get; set; }
        //
        // Summary:
        //     Error
        public string Error { get; set; }
        //
        // Summary:
        //     Issuer Name
        public string IssuerName { get; set; }
        //
        // Summary:
        //     Key Usage
        public string KeyUsage { get; set; }
        //
        // Summary:
        //     Key Usage Ext
        public string KeyUsageExt { get; set; }
        //
        // Summary:
        //     Message
        public string Message { get; set; }
        //
        // Summary:
        //     P12
        public string P12 { get; set; }
        //
        // Summary:
        //     Private Key
        public string PrivateKey { get; set; }
        //
        // Summary:
        //     Serial Number
        public string SerialNumber { get; set; }
        //
        // Summary:
        //     Sig
        public string Sig { get; set; }
        //
        // Summary:
        //     Sig Alg
        public string SigAlg { get; set; }
        //
        // Summary:
        //     Sig Alg Name
        public string SigAlgName { get; set; }
        //
        // Summary:
        //     Sig Alg Old
        public string SigAlgOld { get; set; }
        //
        // Summary:
        //     Start Date
        public long? StartDate { get; set; }
        //
        // Summary:
        //     Status
        public string Status { get; set; }
        //
        // Summary:
        //     Subject Name
        public string SubjectName { get; set; }
        //
        // Summary:
        //     TBSCert
        public string TbsCert { get; set; }
        //
        // Summary:
        //     Pass phrase for card import
        public string PassPhrase { get; set; }
        //
        // Summary:
        //     Version
        public int? Version { get; set; }


        /// <summary>
        /// The parameterless constructor leaves every property null or unset, so an instance can be
        /// filled property by property, for example with an object initializer.
        /// </summary>
        public CertificateDataV2()
        {

        }
        /// <summary>
        /// Copies each of the 22 arguments into the property of the same name. The arguments are
        /// positional and many of them are strings, so swapping two, such as sig and sigAlg, still
        /// compiles but stores the values in the wrong properties.
        /// </summary>
        public CertificateDataV2(int? basicConst, string cert, long? createDate, long? endDate, string error, string issuerName, string keyUsage, string keyUsageExt, string message, string p12, string privateKey, string serialNumber, string sig, string sigAlg, string sigAlgName, string sigAlgOld, long? startDate, string status, string subjectName, string tbsCert, string passPhrase, int? version)
        {
            BasicConst = basicConst;
            Cert = cert;
            CreateDate = createDate;
            EndDate = endDate;
            Error = error;
            IssuerName = issuerName;
            KeyUsage = keyUsage;
            KeyUsageExt = keyUsageExt;
            Message = message;
            P12 = p12;
            PrivateKey = privateKey;
            SerialNumber = serialNumber;
            Sig = sig;
            SigAlg = sigAlg;
            SigAlgName = sigAlgName;
            SigAlgOld = sigAlgOld;
            StartDate = startDate;
            Status = status;
            SubjectName = subjectName;
            TbsCert = tbsCert;
            PassPhrase = passPhrase;
            Version = version;
        }
    }
    /// <summary>
    /// Groups four certificate slots (authentication, card authentication, encryption and signing)
    /// with the CHUID string. Nothing here requires any slot to be set, so each may be null.
    /// </summary>
    public class CertificateV2
    {
        //
        // Summary:
        //     Authentication certificate data
        public CertificateDataV2 Authentication { get; set; }
        //
        // Summary:
        //     CardAuthentication certificate data
        public CertificateDataV2 CardAuthentication { get; set; }
        //
        // Summary:
        //     CHUID data
        public string CHUID { get; set; }
        //
        // Summary:
        //     Encryption certificate data
        public CertificateDataV2 Encryption { get; set; }
        //
        // Summary:
        //     Signing certificate data
        public CertificateDataV2 Signing { get; set; }

        /// <summary>
        /// This is the only constructor, so the class has no parameterless one. Each argument is
        /// stored as given, with no null check.
        /// </summary>
        public CertificateV2(CertificateDataV2 authentication, CertificateDataV2 cardAuthentication, string chuid, CertificateDataV2 encryption, CertificateDataV2 signing)
        {
            Authentication = authentication;
            CardAuthentication = cardAuthentication;
            CHUID = chuid;
            Encryption = encryption;
            Signing = signing;
        }
    }
}
