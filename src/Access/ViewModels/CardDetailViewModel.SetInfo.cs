using System.Globalization;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls.Converters;

namespace com.cyrodor.Access.ViewModels
{
    // The part of CardDetailViewModel that fills the fields from CardData (the class comment
    // names it): login, identity system, contact, account, last use, expiry, the
    // auto-authentication switch and the certificates' expiry.
    public partial class CardDetailViewModel
    {
        private void SetInfo()
        {
            var credential = CardData?.Credential;
            if (credential == null) return;

            var user = CardData.User;
            AccountLogin = GetText(user?.UserName);
            IdentitySystem = GetText(credential.CardSystem?.DisplayName);
            ContactInformation = GetText(credential.BuildingServer?.Domain);
            AccountName = GetText(credential.BuildingServer?.DisplayName);
            LicenseTitle = GetText(credential.BuildingServer?.LicenseAgreement == null ? null : com.cyrodor.Access.UI.Pages.LicenseAgreementPage.GetLicenseAgreementType(credential.BuildingServer.LicenseAgreement));
            HasLicense = credential.BuildingServer?.LicenseAgreement != null;
            LastUse = GetText(new DateToString(TranslationData.BUILDING_ACCESS_NEVER_USED).Convert(credential.LastUsed, typeof(string), null, CultureInfo.CurrentCulture) as string);
            Expire = GetText(new DateToString(TranslationData.BUILDING_ACCESS_NEVER_EXPIRE).Convert(credential.Expiry, typeof(string), null, CultureInfo.CurrentCulture) as string);

            // Read from the card first, so the setter writes the same value back.
            AutoAuthenticateStatus = CardData.AutoAuthenticate;
            AutoAuthenticateEnabled = CardData.AuthenticateChangedEnabled;

            var certificates = credential.Certificates;
            CertificateExpireVisible = certificates != null;
            CertificateExpire.CardAuthentication = GetCertText(certificates?.CardAuthentication);
            CertificateExpire.UserAuthentication = GetCertText(certificates?.Authentication);
            CertificateExpire.Encryption = GetCertText(certificates?.Encryption);
            CertificateExpire.Signature = GetCertText(certificates?.Signing);

            PinAccessIsVisible = !string.IsNullOrEmpty(credential.UserPin);
        }
    }
}
