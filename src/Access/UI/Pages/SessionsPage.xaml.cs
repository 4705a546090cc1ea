/*
 * Shows a user's sessions through the SessionViewModel found in BindingContext after
 * InitializeComponent. Each time the page appears, and on the refresh button, it reloads the
 * account's sessions under a cancellable loading overlay, then stops the list's refresh indicator
 * whether or not the load failed. Commands built in the constructor end a session, shown with
 * removing text, or fetch more items through the view model.
 */
using System;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI;
using com.cyrodor.Access.CyroDor.UI.Controls.PagingListView;
using DC = com.cyrodor.Access.App;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class SessionsPage : ContentPage<User>, IPageIdentifier, INavigationBar
    {
        public System.Windows.Input.ICommand DoLoadMoreCommand
        {
            get => doLoadMoreCommand;
            set
            {
                doLoadMoreCommand = value;
                // Raising the change lets bindings already made by InitializeComponent pick up the
                // command assigned later in the constructor.
                OnPropertyChanged(nameof(DoLoadMoreCommand));
            }
        }

        public SessionsPage(string userFullname): base(null)
        { 
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(DC.FlyoutMain.Detail, string.Empty);
            NavigationPage.SetHasBackButton(DC.FlyoutMain.Detail,true);

            // A hard cast, so it throws if BindingContext holds any other type at this point.
            this.iSessionViewModel = (SessionViewModel)this.BindingContext;
            iSessionViewModel.UserName = userFullname;

            TerminateSessionCommand = new Command<SessionCellViewModel>(async (obj) =>
            {
                await AccessUtilities.LoadingExtensions.RunWithLoadingText(iSessionViewModel.TerminalSession(obj), TranslationData.SESSION_REMOVING, true);
            });

            this.DoLoadMoreCommand = new Command((sender) =>
            {
                Events.Bound(async (a, d) => await iSessionViewModel.doLoadMoreItem(true)).Invoke(sender, EventArgs.Empty);
            });
        }

        private void Refresh_Clicked(object sender, EventArgs e)
        {
            refreshSession();
        }

        protected virtual async void refreshSession()
        {
            try
            {
                await AccessUtilities.TaskRunner.RunAndHandleError(async () => {

                    // Each refresh gets its own source, and its Cancel is handed to the loading
                    // helper so that this load can be cancelled from there.
                    var cts = new System.Threading.CancellationTokenSource();

                    await AccessUtilities.LoadingExtensions.RunWithLoadingText(iSessionViewModel.RefreshByAccount(cts.Token), TranslationData.LOADING, cts.Cancel);


                }, async ex => {
                    await ExceptionHandled(ex, false);
                    return true;
                });

            }
            finally
            {
                // This sits in finally so the list's refresh indicator stops even when the load
                // throws.
                lstSession.EndRefresh();
            }
        }

        protected override async Task doAppearing()
        {
            await base.doAppearing();
            // This is not awaited, so appearing completes before the sessions have loaded.
            this.refreshSession();
        }

        public string GetId()
        {
            string id = DC.AppConfig.CommonConstant.IdForAccountPage;
            if (!string.IsNullOrEmpty(id))
            {
                return id;
            }
            // When no id is configured, the class name "SessionsPage" is used.
            return GetType().Name;
        }

        public void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            customNavigationPage.IsDetailsRootPage = false;
        }
    }
}
