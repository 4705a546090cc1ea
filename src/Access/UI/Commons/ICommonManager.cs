/*
 * Gives shared UI one entry point to cell, company page and action bar behaviors and to common
 * constants.
 */
namespace com.cyrodor.Access.UI.Commons
{
    public interface ICommonManager
    {
        com.cyrodor.Access.UI.Commons.CompanyCell.ICompanyCellAction CompanyCellAction { get; }
        com.cyrodor.Access.UI.Commons.CompanyPage.ICompanyPageAction CompanyPageAction { get; }
        com.cyrodor.Access.UI.Commons.ActionBar.IActionBarAction ActionbarAction { get; }
        ICommonConstant CommonConstant { get; }
    }
}
