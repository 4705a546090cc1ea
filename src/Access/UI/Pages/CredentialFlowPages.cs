using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Platform;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// What the organisation page is opened for and with.
    /// </summary>
    public class OrganizationEvents
    {
        public enum eOrganizationAction
        {
            SELECT_ORGANIZATON,
            INVITATION
        }

        public eOrganizationAction OrganizationAction { get; set; }
        public string Credential { get; set; }
        public Account ExistingAccount { get; set; }
        public Company ExistingOrganization { get; set; }
        // The organisations to choose from.
        public IList<Company> Organizations { get; set; }
        // All organisations of the account.
        public IList<Company> MyOriganizations { get; set; }
        public eNavigateFrom NavigateFrom { get; set; }
        public INavigation NavigationPage { get; set; }
    }

    /// <summary>
    /// The organisation the courtesy page welcomes the user to.
    /// </summary>
    public class GetStartedEvent
    {
        public Company Organization { get; set; }
        public string Credential { get; set; }
    }

    /// <summary>
    /// The e-mail or phone a validation or password step is for.
    /// </summary>
    public class CredentialEvents
    {
        public string EmailPhone { get; set; }
        public string Request { get; set; }
        public string passwordPageAssertion { get; set; }
    }

    /// <summary>
    /// The password step of a user who already has accounts on this device.
    /// </summary>
    public class LoginPasswordEvents : CredentialEvents
    {
        public User User { get; set; }
    }

    public class EmailPhoneEvents
    {
        public string credential { get; set; }
    }

    /// <summary>
    /// A plain page of the sign-in flow: a title, its content and how it was opened.
    /// </summary>
    public abstract class CredentialFlowPage : Xamarin.Forms.ContentPage, ICredentialFlowPage
    {
        public NavigationContext AddtionalPageContext { get; set; }
        public NavigationContext SourceContext { get; set; }
        public RequestPayload ReturnRequest { get; set; }

        protected Xamarin.Forms.StackLayout Body { get; } = new Xamarin.Forms.StackLayout { Padding = new Thickness(20), Spacing = 15 };

        protected CredentialFlowPage(string title)
        {
            Title = title;
            Content = new Xamarin.Forms.ScrollView { Content = Body };
        }

        protected Xamarin.Forms.Label AddText(string text)
        {
            var label = new Xamarin.Forms.Label { Text = text, HorizontalTextAlignment = TextAlignment.Center };
            Body.Children.Add(label);
            return label;
        }

        protected Xamarin.Forms.Button AddButton(string text, Func<Task> action)
        {
            var button = new Xamarin.Forms.Button { Text = text };
            button.Clicked += async (sender, e) =>
            {
                try
                {
                    await action();
                }
                catch (Exception ex)
                {
                    await DisplayAlert(TranslationData.ERROR, ex.Message, TranslationData.OK);
                }
            };
            Body.Children.Add(button);
            return button;
        }

        /// <summary>
        /// Signs the account in to the organisation and goes back to the start of the stack.
        /// </summary>
        protected async Task SignInTo(Account account, Company company, INavigation navigation = null)
        {
            var user = await ManagerRegistry.Authentication.SetUser(account, company, null, true);
            if (user == null)
            {
                await DisplayAlert(TranslationData.ERROR, TranslationData.GENERAL_WARNING, TranslationData.OK);
                return;
            }
            await (navigation ?? Navigation).PopToRootAsync(false);
        }

        /// <summary>
        /// The organisation step after the account is known: one organisation is entered at once,
        /// several are offered on the organisation page.
        /// </summary>
        protected async Task ChooseOrganization(Account account, string credential)
        {
            var companies = await new UserService().LoadUserCompanies(account.ID, Translator.Locale);
            if (companies != null && companies.Count == 1)
            {
                await SignInTo(account, companies[0]);
                return;
            }
            await Navigation.PushAsync(new OrganizationPage(new OrganizationEvents
            {
                OrganizationAction = OrganizationEvents.eOrganizationAction.SELECT_ORGANIZATON,
                Credential = credential,
                ExistingAccount = account,
                MyOriganizations = companies,
                Organizations = companies ?? new List<Company>(),
                NavigateFrom = eNavigateFrom.CREDENTIALS_PAGE
            }));
        }
    }

    /// <summary>
    /// Lists the organisations the account can enter; the one tapped is entered.
    /// </summary>
    public class OrganizationPage : CredentialFlowPage
    {
        public OrganizationEvents Events { get; private set; }

        public OrganizationPage(OrganizationEvents events) : base(events?.Credential)
        {
            Events = events;
            var organizations = events?.Organizations ?? new List<Company>();
            if (organizations.Count == 0)
            {
                AddText(TranslationData.INFO_REGISTRATION_INVITATION_DELETED);
            }
            foreach (var organization in organizations)
            {
                var company = organization;
                AddButton(company.Name, () => events.OrganizationAction == OrganizationEvents.eOrganizationAction.INVITATION
                    ? AnswerInvitation(new List<Company> { company }, events.ExistingAccount, events.NavigationPage ?? Navigation, Navigation, false, null)
                    : SignInTo(events.ExistingAccount, company, events.NavigationPage));
            }
        }

        /// <summary>
        /// Accepts the invitations: the account is signed in to each organisation. With
        /// showHistory the organisations are listed afterwards; onDone runs after the last; with
        /// addtionalProcess the stack goes back to its start.
        /// </summary>
        public static async Task AnswerInvitation(IList<Company> companies, Account account, INavigation navigation, INavigation pageNavigation, bool showHistory, Func<Task> onDone, bool addtionalProcess = false)
        {
            foreach (var company in companies ?? new List<Company>())
            {
                await ManagerRegistry.Authentication.SetUser(account, company, null, true);
            }

            var done = onDone?.Invoke();
            if (done != null)
            {
                await done;
            }

            if (showHistory)
            {
                await navigation.PushAsync(new OrganizationPage(new OrganizationEvents
                {
                    OrganizationAction = OrganizationEvents.eOrganizationAction.INVITATION,
                    ExistingAccount = account,
                    MyOriganizations = companies,
                    Organizations = new List<Company>(),
                    NavigationPage = navigation
                }));
            }
            else if (addtionalProcess)
            {
                await (pageNavigation ?? navigation).PopToRootAsync(false);
            }
        }
    }

    /// <summary>
    /// Welcomes the user to the one organisation the account belongs to.
    /// </summary>
    public class CourtesyPage : CredentialFlowPage
    {
        public CourtesyPage() : this(null)
        {
        }

        public CourtesyPage(GetStartedEvent started) : base(started?.Organization?.Name)
        {
            if (started != null)
            {
                AddText(started.Organization?.Name);
                AddText(started.Credential);
            }
            else
            {
                AddText(TranslationData.COURTESY_PAGE_ACCOUNT_DOES_NOT_EXIST);
            }
            AddButton(TranslationData.OK, () => Navigation.PopToRootAsync(false));
        }
    }

    /// <summary>
    /// The password step after the code: signs in with the e-mail or phone and the password,
    /// then goes on to the organisation.
    /// </summary>
    public class PasswordPage : CredentialFlowPage
    {
        // Marks a password step that follows a confirmed code.
        public const string PasswordPageAssertion = "CODE_CONFIRMED";

        public CredentialEvents Events { get; private set; }

        public PasswordPage(CredentialEvents events) : base(events?.EmailPhone)
        {
            Events = events;
            var password = new Xamarin.Forms.Entry { IsPassword = true, Placeholder = TranslationData.LOGIN_PASS_HOLDER };
            Body.Children.Add(password);
            AddButton(TranslationData.LOGIN_SUBMIT, async () =>
            {
                if (string.IsNullOrEmpty(password.Text))
                {
                    await DisplayAlert(TranslationData.ERROR, TranslationData.LOGIN_PASS_EMPTY, TranslationData.OK);
                    return;
                }
                var account = await ManagerRegistry.Authentication.Authenticate(new BasicCredential(events.EmailPhone, password.Text));
                if (account != null)
                {
                    await ChooseOrganization(account, events.EmailPhone);
                }
            });
        }
    }

    /// <summary>
    /// Confirms the e-mail or phone with the code the server sent; then opens the page the
    /// request names, else goes back.
    /// </summary>
    public class ValidationPage : CredentialFlowPage
    {
        public const string NavigateFromRequest = "NAVIGATE_FROM_REQUEST";

        public CredentialEvents Events { get; private set; }

        public ValidationPage(CredentialEvents events) : base(events?.EmailPhone)
        {
            Events = events;
            AddText(TranslationData.LOGIN_ACTIVATION_TITLE);
            var code = new Xamarin.Forms.Entry { Keyboard = Keyboard.Numeric };
            Body.Children.Add(code);
            AddButton(TranslationData.LOGIN_SUBMIT, async () =>
            {
                var result = await ManagerRegistry.Authentication.ActiveChecking(events.EmailPhone, code.Text);
                if (result == null)
                {
                    await DisplayAlert(TranslationData.ERROR, TranslationData.GENERAL_WARNING, TranslationData.OK);
                    return;
                }
                if (ReturnRequest != null)
                {
                    await Navigation.PushAndReplace(ReturnRequest.CreatePage());
                }
                else
                {
                    await Navigation.PopAsync();
                }
            });
        }
    }
}
