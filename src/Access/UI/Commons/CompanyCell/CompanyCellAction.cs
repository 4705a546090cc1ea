/*
 * Builds the view model for one company row and decides whether that row can be selected.
 * CreateCompanyCellViewModel fills in the text and flags, then passes the result to
 * ValidateCompany. It sets IsEnabled and the device-limit flag from that answer and finally calls
 * checkToShowTwoFa.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access.UI.Commons.CompanyCell
{
    public class CompanyCellAction : ICompanyCellAction
    {
        public CompanyCellAction()
        {
        }

        public CompanyWithAccount CreateCompanyCellViewModel(Account account, Company data)
        {
            // When UserDeviceStatus is missing, the device text shows a maximum of 0.
            var companyWithAccount = new CompanyWithAccount
            {
                Company = data,
                IsPendingConfirmation = data.UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE,
                MaxDeviceText = string.Format(TranslationData.COMPANY_MAXIMUM_DEVICE_STATUS, data.UserDeviceStatus?.MaxNumberDevice ?? 0),
                IsAlreadyLoggedIn = data.IsAlreadyLoggedIn,
                TwoFaRequiredText = TranslationData.REQUIRE_TWO_FACTOR,
            };
            var isEnabled = ValidateCompany(companyWithAccount);
            companyWithAccount.IsEnabled = isEnabled;
            // The limit flag is kept only for enabled rows, so a disabled row always reports
            // false.
            companyWithAccount.ReachedLimitDevice = isEnabled ? (data.UserDeviceStatus?.HasReachedLimit ?? false) : false;
            companyWithAccount.checkToShowTwoFa();
            return companyWithAccount;
        }

        public  bool ValidateCompany(CompanyWithAccount companyWithAccount)
        {           
            // A row is enabled when the user is not already logged in and either acceptance is
            // pending or AuthenticationRequired is null or empty. For example, a pending company
            // with a non-empty AuthenticationRequired still passes, while a logged-in one never
            // does.
            return !(companyWithAccount.IsAlreadyLoggedIn)
                && (companyWithAccount.Company.UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE
                || string.IsNullOrEmpty(companyWithAccount.Company.AuthenticationRequired)
                );


        }
    }
}
