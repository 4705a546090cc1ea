/*
 * Converts a Certificate into the auth V2 CertificateV2 model. Four certificate-data parts each
 * pass through a private mapper, and CHUID is carried across as it is.
 */
using com.cyrodor.wallet.authV2.Models.Certificate;
using System;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class Extensions
    {
        public static CertificateV2 mapAuthV2(this Certificate other)
        {
            // The null-conditional calls leave a missing part null in the V2 model instead of
            // calling the mapper.
            var authentication = other.Authentication?.mapAuthV2();
            var cardAuthentication = other.CardAuthentication?.mapAuthV2();
            var CHUID = other.CHUID;
            var encryption = other.Encryption?.mapAuthV2();
            var signing = other.Signing?.mapAuthV2();
            return new CertificateV2(authentication, cardAuthentication,
            CHUID,
            encryption,
            signing
            );
        }

        private static CertificateDataV2 mapAuthV2(this CertificateData other)
        {
            if (other == null)
            {
                return null;
            }
            // Dates become Windows file times, counts of 100-nanosecond intervals since 1601 UTC;
            // an earlier date throws ArgumentOutOfRangeException. The argument after TbsCert is
            // always null.
            return new CertificateDataV2(other.BasicConst,
            other.Cert,
            other.CreateDate.ToFileTimeUtc(),
            other.EndDate.ToFileTimeUtc(),
            other.Error,
            other.IssuerName,
            other.KeyUsage,
            other.KeyUsageExt,
            other.Message,
            other.P12,
            other.PrivateKey,
            other.SerialNumber,
            other.Sig,
            other.SigAlg,
            other.SigAlgName,
            other.SigAlgOld,
            other.StartDate.ToFileTimeUtc(),
            other.Status,
            other.SubjectName,
            other.TbsCert,
            null,
            other.Version
            );
        }

    }
}
