/*
 * Decides whether a credential supports password changing. OTP, Google, OAuth and certificate
 * credentials, and types derived from them, don't; every other type, and null, does.
 */
namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class CredentialExtension
    {
        public static bool SupportPasswordChanging(this Credential credential)
        {
            if (credential is OTPCredential || credential is GoogleCredential || credential is OAuthCredential || credential is CertificateCredential)
            {
                return false;
            }
            return true;
        }
    }
}
