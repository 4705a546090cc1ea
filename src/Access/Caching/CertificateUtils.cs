/*
 * Wraps raw certificate bytes in PEM text using BouncyCastle, and decides whether a PKCS#12
 * alias's chain ends in a self-signed root. IsSelfSignedChain finds the alias's own certificate
 * inside its chain and checks that no other chain entry names it as issuer. CheckIssuerSelfSigned
 * then follows issuer names upward through the same array until it reaches a certificate whose
 * issuer equals its subject.
 */
using System.Linq;
using System.Text;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Utilities.IO.Pem;
using System.IO;

namespace Caching
{
    public static class CertificateUtils
    {
        /// <summary>
        /// Convert a certificate bytes object into a PEM certificate if not already a PEM
        /// </summary>
        /// <param name="bytes">Certificate bytes</param>
        /// <param name="cerType">Type of certificate</param>
        public static byte[] ToPem(byte[] bytes, string cerType = "CERTIFICATE")
        {
            // The ASCII text is only used to search for the type label, which PEM input carries in
            // its BEGIN line.
            string certString = Encoding.ASCII.GetString(bytes);
            // Empty input, or input that already contains the label anywhere, is returned
            // unchanged.
            if (!string.IsNullOrEmpty(certString) && !certString.Contains(cerType))
            {
                StringWriter stringWriter = new StringWriter();
                Org.BouncyCastle.OpenSsl.PemWriter pemWriter = new Org.BouncyCastle.OpenSsl.PemWriter(stringWriter);
                // PemObject base64-encodes the bytes between BEGIN and END lines that carry
                // cerType.
                pemWriter.WriteObject(new PemObject(cerType, bytes));
                // Flushing ensures the StringWriter holds the complete PEM text before it is read.
                pemWriter.Writer.Flush();
                string cer = stringWriter.ToString();
                return Encoding.ASCII.GetBytes(cer);
            }
            return bytes;
        }

        private static bool CheckIssuerSelfSigned(X509CertificateEntry[] certificateEntries, X509Name issuerDN)
        {
            // Only the first entry whose subject matches is followed, even if several share that
            // subject.
            X509CertificateEntry issuerCertificateEntry =
                certificateEntries.Where(
                        x =>
                            x.Certificate.SubjectDN.Equals(issuerDN))
                    .FirstOrDefault();

            if (issuerCertificateEntry != null)
            {
                if (issuerCertificateEntry.Certificate.IssuerDN.Equals(issuerCertificateEntry.Certificate.SubjectDN))
                {
                    return true;
                }
                else
                {
                    // Returns false as soon as an issuer in the path is absent from the array.
                    return CheckIssuerSelfSigned(
                        certificateEntries,
                        issuerCertificateEntry.Certificate.IssuerDN);
                }
            }
            else
            {
                return false;
            }
        }

        public static bool IsSelfSignedChain(Pkcs12Store p12Store, string alias)
        {
            // A null chain yields false.
            X509CertificateEntry[] chains = p12Store.GetCertificateChain(alias);

            if (chains != null)
            {
                X509CertificateEntry lastCertificateIssuer =
                    chains.Where(x => p12Store.GetCertificate(alias).Equals(x))
                        .FirstOrDefault();


                if (lastCertificateIssuer != null)
                {
                    // True when no other chain entry names this certificate's subject as its issuer.
                    bool isLastCertExisting =
                        chains.Where(
                                x =>
                                    !x.Equals(lastCertificateIssuer) &&
                                    x.Certificate.IssuerDN.Equals(lastCertificateIssuer.Certificate.SubjectDN))
                            .FirstOrDefault() == null;

                    // If the alias certificate is self-signed, its issuer lookup finds itself and
                    // returns true at once.
                    bool isLastChainCertSelfSigned = CheckIssuerSelfSigned(
                        chains,
                        lastCertificateIssuer.Certificate.IssuerDN);

                    return isLastCertExisting && isLastChainCertSelfSigned;
                }
            }

            return false;
        }
    }
}
