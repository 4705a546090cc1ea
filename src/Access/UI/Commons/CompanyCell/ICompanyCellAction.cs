/*
 * Builds a CompanyWithAccount from an account and a company, and validates such a pair.
 */
namespace com.cyrodor.Access.UI.Commons.CompanyCell
{
    public interface ICompanyCellAction
    {
        com.cyrodor.Access.UI.Pages.CompanyWithAccount CreateCompanyCellViewModel(com.cyrodor.Access.Models.Account account, com.cyrodor.Access.Models.Company data);
        bool ValidateCompany(com.cyrodor.Access.UI.Pages.CompanyWithAccount companyWithAccount);
    }
}
