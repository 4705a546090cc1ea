/*
 * Holds four text values, for card authentication, user authentication, encryption and signature,
 * each paired with a Color for its status. The class computes nothing: callers assign every value.
 * Each setter raises a notification named by a literal string, which must match the property name
 * for bindings to update.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.ViewModels
{
    public class CertificateExpireViewModel: BaseViewModel
    {
        /// <summary>
        /// Nothing is initialised here, so the strings start null and the colors start at the
        /// default Color value until assigned.
        /// </summary>
        public CertificateExpireViewModel()
        {
        }

        /// <summary>
        /// Each text field has a matching Color field. The two are set independently, so callers
        /// must keep them consistent.
        /// </summary>
        private string cardAuthentication;
        private Color cardAuthenticationColorStatus;

        private string userAuthentication;
        private Color userAuthenticationColorStatus;

        private string encryption;
        private Color encryptionColorStatus;

        private string signature;
        private Color signatureColorStatus;

        public string CardAuthentication
        {
            get => cardAuthentication;
            set
            {
                cardAuthentication = value;
                NotifyPropertyChanged("CardAuthentication");
            }
        }
        public Color CardAuthenticationColorStatus
        {
            get => cardAuthenticationColorStatus;
            set
            {
                cardAuthenticationColorStatus = value;
                NotifyPropertyChanged("CardAuthenticationColorStatus");
            }
        }

        public string UserAuthentication
        {
            get => userAuthentication;
            set
            {
                userAuthentication = value;
                NotifyPropertyChanged("UserAuthentication");
            }
        }
        public Color UserAuthenticationColorStatus
        {
            get => userAuthenticationColorStatus;
            set
            {
                userAuthenticationColorStatus = value;
                NotifyPropertyChanged("UserAuthenticationColorStatus");
            }
        }

        public string Encryption
        {
            get => encryption;
            set
            {
                encryption = value;
                NotifyPropertyChanged("Encryption");
            }
        }
        public Color EncryptionColorStatus
        {
            get => encryptionColorStatus;
            set
            {
                encryptionColorStatus = value;
                NotifyPropertyChanged("EncryptionColorStatus");
            }
        }
        public string Signature
        {
            get => signature;
            set
            {
                signature = value;
                NotifyPropertyChanged("Signature");
            }
        }
        public Color SignatureColorStatus
        {
            get => signatureColorStatus;
            set
            {
                signatureColorStatus = value;
                NotifyPropertyChanged("SignatureColorStatus");
            }
        }
    }
}
