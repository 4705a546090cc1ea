using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Controls;
using Company = com.cyrodor.Access.Models.Company;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the organisation list that CompanyPage.cs uses and does not declare: the
    /// list, its rows and the submit button, the account the list is for, the invitation answer
    /// and the callback the chosen organisations go to.
    /// </summary>
    public partial class CompanyPage
    {
        // Height of the submit area under the list; the rows take the same height.
        private const int FOOTER_HEIGHT = 100;

        private ObservableCollection<CompanyWithAccount> iListCompanies;
        private CustomWalletListView iListView;
        private View submitButton;
        private Account account;

        /// <summary>
        /// Gets the organisations chosen with the submit button, or null when the page is popped.
        /// </summary>
        public Action<IList<Company>> onResult { get; set; }

        /// <summary>
        /// Accepts (or declines) the invitation of the organisation for the account; true when the
        /// server took the answer.
        /// </summary>
        private Task<bool> acceptInvitation(string accountId, string companyId, bool accept)
        {
            Company company = null;
            foreach (var row in iListCompanies)
            {
                if (Convert.ToString(row.Company.ID) == companyId)
                {
                    company = row.Company;
                    break;
                }
            }
            if (company == null || Convert.ToString(account?.ID) != accountId)
            {
                return Task.FromResult(false);
            }
            return global::Platform.ManagerRegistry.Users.AcceptInvitation(account, company, accept ? Company.ACCEPTED_STATUS : Company.REJECTED_STATUS);
        }
    }
}
