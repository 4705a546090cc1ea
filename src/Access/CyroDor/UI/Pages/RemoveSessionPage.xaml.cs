/*
 * Lists an account's sessions for one company and lets the user terminate them, handing a boolean
 * result to SetResult when the page disappears. Sessions load once a SessionViewModel arrives as
 * the binding context, and again on the refresh button or a company change; each load resets the
 * removed counter, while each termination increments it. Description texts come from translated
 * strings cut at their '{' placeholders. The constructor reads the company's device limit before
 * InitializeComponent builds the XAML.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Command = Xamarin.Forms.Command;
using Events = com.cyrodor.Access.UI.Events;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveSessionPage : ContentPageAsync<bool>
    {
        /// <summary>
        /// Each setter below raises a change notification so bound views update.
        /// </summary>
        public int MaxDeviceAllow
        {
            get { return maxDeviceAllow; }
            set {
                maxDeviceAllow = value;
                OnPropertyChanged(nameof(MaxDeviceAllow));
            }
        }
        public int NumberOfItemRemoved
        {
            get { return numberOfItemRemoved; }
            set {
                numberOfItemRemoved = value;
                OnPropertyChanged(nameof(NumberOfItemRemoved));
            }
        }
        public string CompanyName
        {
            get { return company.Name; }
        }

        public bool IsFinishedRemove
        {
            get => isFinishedRemove;
            set
            {
                isFinishedRemove = value;
                OnPropertyChanged(nameof(IsFinishedRemove));
            }
        }

        /// <summary>
        /// The text is exposed as the pieces before, between and after its placeholders, so each
        /// piece can be bound on its own.
        /// </summary>
        public string RemoveSessionDescriptionFirst
        {
            get { return getCustomStringSplit(TranslationData.REMOVE_SESSION_DESCRIPTION, 0); }
        }

        public string RemoveSessionDescriptionMiddle
        {
            get { return getCustomStringSplit(TranslationData.REMOVE_SESSION_DESCRIPTION, 1); }
        }

        public string RemoveSessionDescriptionLast
        {
            get { return getCustomStringSplit(TranslationData.REMOVE_SESSION_DESCRIPTION, 2); }
        }
        public string RemoveSessionDescriptionOKFirst
        {
            get { return getCustomStringSplit(TranslationData.REMOVE_SESSION_DESCRIPTION_OK, 0); }
        }

        public string RemoveSessionDescriptionOKLast
        {
            get { return getCustomStringSplit(TranslationData.REMOVE_SESSION_DESCRIPTION_OK, 1); }
        }

        public ICommand DoLoadMoreCommand
        {
            get { return doLoadMoreCommand; }
            set { doLoadMoreCommand = value; OnPropertyChanged("DoLoadMoreCommand"); }
        }

        public RemoveSessionPage(Account account, Company company) : base(false)
        {
            // Terminates the tapped cell's session under a loading text, then counts it and
            // refreshes the status.
            TerminateSessionCommand = new Command<SessionCellViewModel>(async (obj) =>
            {
                await LoadingRunner.RunWithLoadingText(viewModels.TerminalCompanySession(account.ID, obj), TranslationData.SESSION_REMOVING);
                NumberOfItemRemoved += 1;
                refreshStatus();
                return;
            });

            SubmitCommand = new Command(async () => {
                await Navigation.PopAsync();
            });

            // The fields are stored only when both arguments are non-null.
            if (company != null && account != null)
            {
                this.company = company;
                this.account = account;
            }
            MaxDeviceAllow = this.company.UserDeviceStatus.MaxNumberDevice;
            OnPropertyChanged(nameof(CompanyName));
            // Each execution wraps the handler with Events.Bound and invokes it at once with the
            // sender, loading more sessions for this account and company.
            DoLoadMoreCommand = new Command(sender => Events
                        .Bound(async (_, __) =>
                        {
                            await viewModels.doLoadMoreItem(false, this.account.ID, this.company.ID);
                        })
                        .Invoke(sender, EventArgs.Empty));
            InitializeComponent();
        }

        /// <summary>
        /// Other binding-context types are ignored, and viewModels keeps its previous value.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            if (BindingContext is SessionViewModel _viewModels)
            {
                viewModels = _viewModels;
                refreshSession();
            }

            base.OnBindingContextChanged();
        }
        void Refresh_Clicked(object sender, EventArgs e)
        {
            refreshSession();
        }
        /// <summary>
        /// Declared async void, so callers do not wait for the load. Errors are logged and passed
        /// to doExceptionHandled. The finally block stops the list's refresh indicator whether the
        /// load succeeded or failed.
        /// </summary>
        protected virtual async void refreshSession()
        {
            try
            {
                await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
                {
                    var cts = new System.Threading.CancellationTokenSource();
                    // The cancel callback cancels the token passed to RefreshCompanySession.
                    await AccessUtilities.LoadingExtensions.RunWithLoadingText(viewModels.RefreshCompanySession(account.ID, company.ID, cts.Token), TranslationData.LOADING, () => cts.Cancel());
                    // A freshly loaded list starts with no removals counted.
                    NumberOfItemRemoved = 0;
                    refreshStatus();
                    return;
                }, async ex =>
                {
                    Log.Exception("RemoveSessionPage", "refreshSession() exception", ex);
                    await doExceptionHandled(ex);
                    return true;
                });
            }
            finally
            {
                lstSession.EndRefresh();
            }
        }
        /// <summary>
        /// Splits on '{'. Piece 0 is returned whole, and later pieces drop their first two
        /// characters. Example: "Remove {0} of {1}" gives "Remove ", "0} of ", "1}", so pos 1
        /// yields " of " and pos 2 yields "". A position past the last piece returns an empty
        /// string.
        /// </summary>
        string getCustomStringSplit(string fullText, int pos)
        {
            string[] tmp = fullText.Split('{');
            if ((tmp == null) || (tmp.Length <= pos))
            {
                return string.Empty;
            }
            if (pos <= 0)
                return tmp[pos];
            return tmp[pos].Remove(0, 2);
        }
        /// <summary>
        /// Closes any open context menu, then passes IsFinishedRemove to SetResult as the page's
        /// result.
        /// </summary>
        protected override Task doDisappearing()
        {
            DependencyService.Get<global::Platform.IContextMenuService>()?.CloseLastContextMenu();
            SetResult(IsFinishedRemove);
            return base.doDisappearing();
        }

        /// <summary>
        /// Replaces the company and reloads its sessions with the new company's ID.
        /// </summary>
        public void RefreshCompany(Company company)
        {
            this.company = company;
            refreshSession();
        }
    }
}
