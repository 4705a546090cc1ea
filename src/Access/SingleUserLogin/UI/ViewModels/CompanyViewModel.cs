using System.Collections.Generic;
using System.Collections.ObjectModel;
using com.cyrodor.Access.Server.Models;

namespace SingleUserLogin.UI.ViewModels
{
    /// <summary>
    /// The organisations one user name belongs to, as the company page lists them for the user
    /// to pick one (used by CredentialPage.getSamlAccount).
    /// </summary>
    public class CompanyViewModel
    {
        public ObservableCollection<Organization> Organizations { get; }

        public CompanyViewModel(IEnumerable<Organization> organizations)
        {
            Organizations = new ObservableCollection<Organization>(organizations);
        }
    }
}
