using System;
using System.Linq;
using com.cyrodor.Access.Server.Models;
using com.cyrodor.Access.UI.Pages.Popup;
using Rg.Plugins.Popup.Services;
using SingleUserLogin.UI.ViewModels;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The organisation choice of a single sign-on (used by CredentialPage.getSamlAccount): the
    /// organisations of the user name are listed; the one tapped asks for the identity check
    /// the sign-in needs, and the choice is reported through OnCompanySelected.
    /// </summary>
    public partial class CompanyPage
    {
        public event EventHandler<CompanySelectedEventArgs> OnCompanySelected;

        private readonly RequestPermissions iPermissions;
        private readonly string iAccountType;

        public CompanyPage(Page parent, CompanyViewModel companies, RequestPermissions permissions, INavigation navigation, string accountType) : this()
        {
            iPermissions = permissions;
            iAccountType = accountType;

            var list = new ListView
            {
                ItemsSource = companies.Organizations,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(Organization.Name));
                    return cell;
                })
            };
            list.ItemTapped += async (sender, e) =>
            {
                var organization = e.Item as Organization;
                if (organization == null)
                {
                    return;
                }
                var prompt = new PromptPopupPage(iAccountType, organization.Name);
                await PopupNavigation.Instance.PushAsync(prompt);
                var value = await prompt.Result;
                if (!string.IsNullOrEmpty(value))
                {
                    OnCompanySelected?.Invoke(this, new CompanySelectedEventArgs(new OrganizationChoice
                    {
                        Id = organization.ID,
                        SelectedPin = new VerificationMethod { Type = iAccountType, Value = value }
                    }));
                }
            };

            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = TranslatorUtils.Resources.TranslationData.LOGIN_COMPANY_DESCRIPTION, FontAttributes = FontAttributes.Bold, Margin = new Thickness(0, 10, 0, 0) },
                    list
                }
            };
        }
    }

    /// <summary>
    /// The organisation picked and the identity check typed for it.
    /// </summary>
    public class CompanySelectedEventArgs : EventArgs
    {
        public OrganizationChoice Item { get; }

        public CompanySelectedEventArgs(OrganizationChoice item)
        {
            Item = item;
        }
    }

    public class OrganizationChoice
    {
        public long Id { get; set; }
        public VerificationMethod SelectedPin { get; set; }
    }

    /// <summary>
    /// An identity check: its kind (AccountType / VerificationMethodsType) and the value typed.
    /// </summary>
    public class VerificationMethod
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
