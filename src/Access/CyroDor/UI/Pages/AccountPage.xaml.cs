/*
 * Shows the signed-in users and account actions, and opens a credential page when a user row is
 * tapped. Three handlers are hooked to shared managers: logout-finished, new notifications and
 * active-user change. They are added in the constructor and again in doAppearing, and removed in
 * OnDisappearing. Two flags link appearing and refreshing: a notification that arrives while the
 * page is hidden only sets isNeedRefresh, and the next doAppearing performs a single refresh with
 * the loading overlay. isShowingOtherPage keeps a second tap from pushing another credential page
 * while a push is still in progress.
 */
using Cyteno.Core.Services;
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Draritia.Core;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Events = com.cyrodor.Access.UI.Events;
using IContextManager = Platform.IContextMenuService;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public partial class AccountPage : ContentPage<User>
    {
        public AccountPage() : base(null)
        {
            // The handler is wrapped once and kept in a field, so the same delegate instance can
            // later be removed from ActivateUserChanged.
            activeUserChangedHandler = Events.Bound(async (object sender, EventArgs e) =>
            {
                // A refresh happens only when the IDs differ. For example, IDs 5 and 5 skip the
                // refresh. IDs 5 and 7 reload and bypass the refresh check time. If both sides are
                // null they compare equal and nothing runs.
                if (viewModel?.ActivationUser?.ID != this.GetActiveUser()?.ID)
                {
                    await CurrentManager.LoadingManager.RunWithLoadingText(viewModel.Refresh(ignoreCheckTime: true), ignoreCheckTime: true);
                }
            });
            
            // Subscriptions are made before InitializeComponent, so events raised during page
            // construction already reach the handlers.
            CurrentManager.LogoutManager.LogoutFinished += OrgInviteFinishedHandle;
            CurrentManager.NotificationManager.AddNewNotification(RefreshPageHandler);
            CurrentManager.CurrentUserManager.ActivateUserChanged += activeUserChangedHandler;
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are removed when the page disappears (doAppearing adds them again) and in the
        /// finalizer, which can run once they are removed.
        /// </summary>
        ~AccountPage()
        {
            CurrentManager.LogoutManager.LogoutFinished -= OrgInviteFinishedHandle;
            CurrentManager.NotificationManager.RemoveNewNotification(RefreshPageHandler);
            CurrentManager.CurrentUserManager.ActivateUserChanged -= activeUserChangedHandler;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only an AccountPageViewModel replaces the cached viewModel. Any other binding
            // context leaves the previous view model in place.
            if (BindingContext is AccountPageViewModel)
            {
                viewModel = BindingContext as AccountPageViewModel;
            }
        }

        /// <summary>
        /// The getter is expression-bodied, so every read calls Events.BoundCommand again.
        /// </summary>
        public ICommand EditProfileAvatar => Events.BoundCommand(changeAvatar);

        public ICommand ChangePasswordCommand => Events.BoundCommand(ChangePassword);

        public ICommand ShowDevicesCommand => Events.BoundCommand(ManageSessions);

        public ICommand AddAccountCommand => Events.BoundCommand(AddAccount);

        public void OnUserSelected(object sender, ItemTappedEventArgs e)
        {
            // A non-User item becomes null here, and showCredentialList does nothing for a null
            // user.
            User user = e.Item as User;
            Events.Bound(async (obj, args) => { await showCredentialList(user); }, this).Invoke(sender, e);
            
        }

        public void OnUserTapped(object sender, EventArgs e)
        {
            // The user comes from the tap's command parameter. A missing parameter or a non-User
            // parameter gives null, which is ignored further on.
            User user = (e as TappedEventArgs)?.Parameter as User;
            Events.Bound(async (obj, args) => { await showCredentialList(user); }, this).Invoke(sender, e);
        }

        /// <summary>
        /// An async void handler cannot pass exceptions to the event raiser, so they are all caught
        /// here. The overlay's cancel callback cancels the token given to Refresh.
        /// </summary>
        async void OrgInviteFinishedHandle()
        {
            try
            {
                var cts = new CancellationTokenSource();
                await CurrentManager.LoadingManager.RunWithLoadingText(viewModel.Refresh(cts.Token), TranslationData.SYNCING, () => cts.Cancel());
            }
            catch (Exception e)
            {
                await ExceptionHandled(e);
            }
        }

        private async Task showCredentialList(User user)
        {
            // The property pattern matches only a non-null task that has not finished. A null or
            // completed task lets the tap through.
            if (viewModel.pendingChangeActiveUserTask is { IsCompleted: false })
            {
                return;
            }

            var contextManager = DependencyService.Get<IContextManager>();
            if (contextManager != null && contextManager.IsContextMenuOpen())
            {
                return;
            }

            // This blocks a second tap while the first push is still awaiting, so only one
            // credential page is pushed at a time.
            if (isShowingOtherPage)
            {
                return;
            }
            
            if (user != null)
            {
                try
                {
                    isShowingOtherPage = true;
                    await AccessUtilities.TaskRunner.RunAndHandleError(
                        async () =>
                        {
                            // The context-menu check is repeated inside the runner because a menu
                            // can open between the first check and the push.
                            if (contextManager != null && contextManager.IsContextMenuOpen())
                            {
                                return;
                            }

                            await Navigation.PushAsync(new AccountCredentialPage(user));
                        });
                }
                finally
                {
                    // The finally block resets the flag even when the push fails, so later taps
                    // still work.
                    isShowingOtherPage = false;
                }
            }
        }

        public void OnDeleteUser(object sender, EventArgs e)
        {
            try
            {
                // The tapped menu item carries the user as its CommandParameter. Any other sender
                // makes the cast throw, and that exception is handled below.
                var user = (User)((MenuItem)sender).CommandParameter;
                viewModel?.DeleteUser(user);
            }
            catch (Exception ex)
            {
                ExceptionHandled(ex);
            }
        }

        protected override async Task doAppearing()
        {
            await base.doAppearing();
            isShowing = true;
            // Each registration is removed before it is added again. Removing a delegate that is
            // not subscribed does nothing for a C# event, so the event handlers stay registered
            // exactly once even though the constructor already added them.
            CurrentManager.LogoutManager.LogoutFinished -= OrgInviteFinishedHandle;
            CurrentManager.NotificationManager.RemoveNewNotification(RefreshPageHandler);
            CurrentManager.CurrentUserManager.ActivateUserChanged -= activeUserChangedHandler;
            CurrentManager.LogoutManager.LogoutFinished += OrgInviteFinishedHandle;
            CurrentManager.NotificationManager.AddNewNotification(RefreshPageHandler);
            CurrentManager.CurrentUserManager.ActivateUserChanged += activeUserChangedHandler;
            // The flag set by RefreshPageHandler while the page was hidden triggers one refresh
            // with the sync overlay. Otherwise a quiet refresh runs that ignores the check time.
            if (isNeedRefresh)
            {
                isNeedRefresh = false;
                Refresh_Clicked(null,null);
            }
            else
            {
                await viewModel?.Refresh(ignoreCheckTime:true);
            }
        }

        protected override void OnDisappearing()
        {
            var contextManager = DependencyService.Get<IContextManager>();
            // An open context menu is closed before the page leaves, so it does not stay over the
            // next page.
            if (contextManager != null && contextManager.IsContextMenuOpen())
            {
                contextManager.CloseLastContextMenu();
            }

            base.OnDisappearing();
            isShowing = false;
            // While the page is hidden, only the finalizer or the next doAppearing changes these
            // subscriptions.
            CurrentManager.LogoutManager.LogoutFinished -= OrgInviteFinishedHandle;
            CurrentManager.NotificationManager.RemoveNewNotification(RefreshPageHandler);
            CurrentManager.CurrentUserManager.ActivateUserChanged -= activeUserChangedHandler;
        }
        
        private async void RefreshPageHandler()
        {
            // For example, if a notification arrives while another page covers this one, the flag
            // is set and doAppearing refreshes when the page returns.
            if (!isShowing)
            {
                isNeedRefresh = true;
                return;
            }
            try
            {
                var cts = new CancellationTokenSource();
                await CurrentManager.LoadingManager.RunWithLoadingText(viewModel?.Refresh(cts.Token),
                    TranslationData.SYNCING,
                    () => cts.Cancel());
            }
            catch (Exception e)
            {
                await ExceptionHandled(e);
            }
        }

        private void Refresh_Clicked(object sender, EventArgs e)
        {
            var cts = new CancellationTokenSource();
            // StartNew with an async lambda returns as soon as the lambda reaches its first await,
            // and the result is not awaited. The caller therefore continues at once, and errors
            // are handled inside the lambda.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    await CurrentManager.LoadingManager.RunWithLoadingText(viewModel?.Refresh(cts.Token),
                        TranslationData.SYNCING,
                        () => cts.Cancel());
                }
                catch (Exception ex)
                {
                    await ExceptionHandled(ex);
                }
            }, cts.Token);
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // The details-root flag is set before the base call so that it is already set when the
            // base setup runs. The menu icon is applied after the base setup.
            customNavigationPage.IsDetailsRootPage = true;
            base.InitializeNavigationBar(page, customNavigationPage);
            Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, new FileImageSource() { File = "action_menu.png" });
        }

        private bool allowUpdateUserAvatar(User user)
        {
            // Permission is looked up in the view configuration for the user's company.
            return CurrentManager.ViewConfigManager.Get(user.CompanyID).AllowUpdateAvatar;
        }

        private async Task changeAvatar()
        {
            try
            {
                User activeUser = this.GetActiveUser();

                if (activeUser == null)
                {
                    return;
                }

                // A user without permission gets a warning toast, and the picker is never shown.
                if (!allowUpdateUserAvatar(activeUser))
                {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.AVATAR_UPLOADING_PERMISSION_ERROR);
                    Log.Debug(nameof(AccountPage), $"changeAvatar() - don't allow user with id: {activeUser.ID} updating the avatar");
                    return;
                }

                string cancel = TranslationData.CANCEL;
                string takePicture = TranslationData.SETTING_TAKE_PICTURE;
                string selectGallery = TranslationData.SETTING_SELLECT_GALLERY;
                string action = await DisplayActionSheet(TranslationData.SETTING_ADD_PICTURE, cancel, null,
                    takePicture, selectGallery);

                await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
                {
                    MediaFile media = null;

                    // The chosen action is compared with the same translated strings passed to the
                    // sheet. Cancel or dismissing the sheet matches neither, so media stays null
                    // and no editor opens.
                    if (string.Equals(action, takePicture))
                    {
                        media = await global::Platform.MediaService.TakePicture();
                    }
                    else if (string.Equals(action, selectGallery))
                    {
                        media = await global::Platform.MediaService.SelectPicture();
                    }

                    if (media != null)
                    {
                        // The editor receives the raw bytes. Its callback saves the cropped bytes
                        // under a fixed file name and passes the saved file to the view model.
                        await Navigation.PushModalAsync(new ImageEditorView(media.BytesData, async (croppedImageBytes) =>
                        {
                            MediaFile mediaFile =
                                await global::Platform.ManagerRegistry.MediaFiles.SaveMedia("CROPPED_IMAGE.png",
                                    croppedImageBytes);
                            await viewModel?.ChangeAvatar(mediaFile);
                        }));
                    }
                });
            }
            catch (Exception error)
            {
                await ExceptionHandled(error);
            }
        }

        private async Task ChangePassword()
        {
            try
            {
                User activeUser = this.GetActiveUser();

                //if user using OTP then can't change the password
                if (activeUser.Account.Credential is OTPCredential)
                {
                    return;
                }

                PasswordChangeType changeType = PasswordChangeType.CHANGE_CURRENT_PASSWORD;

                // A BasicCredential keeps the plain change-password flow. Other credentials are
                // first checked with VerifyInitialPassWord under a loading overlay.
                if (!(activeUser.Account.Credential is BasicCredential))
                {
                    var cts = new CancellationTokenSource();
                    var didNewWalletManager = global::Platform.ManagerRegistry.Authentication;
                    bool isOldAccount = await CurrentManager.LoadingManager.RunWithLoadingText(didNewWalletManager.VerifyInitialPassWord(activeUser, cts.Token),
                        TranslationData.LOADING, ()=>cts.Cancel());
                    // If the overlay was cancelled, the method stops even if the check has already
                    // returned a value.
                    if (cts.Token.IsCancellationRequested)
                    {
                        return;
                    }

                    // A true result switches the dialog to the initial-password flow.
                    if (isOldAccount)
                    {
                        changeType = PasswordChangeType.CHANGE_INIT_PASSWORD;
                    }
                }

                User result = await DisplayAction(changeType);
                // After a successful change the sessions page opens, so the user can review their
                // sessions.
                if (result != null)
                {
                    await ManageSessions();
                }
            }
            catch (Exception error)
            {
                await ExceptionHandled(error);
            }
        }

        private async Task ManageSessions()
        {
            try
            {
                // The page title is the active user's full name, formatted with the pattern shown.
                // A null active user throws, and the exception is handled below.
                var  page = new SessionsPage(this.GetActiveUser().FullName.ToString("{F} {M} {L}"));
                await Navigation.PushOrSwitchCloseSidePage(page);
            }
            catch (Exception e)
            {
                await ExceptionHandled(e);
            }
        }

        private async Task AddAccount()
        {
            try
            {
                var page = new WalletLoginPage();
                // The bottom tab manager is marked as pushed for as long as the login modal waits
                // for its result.
                CurrentManager.BottomTabManager.SetBeenPushed(true);
                // The top modal page is recorded before the push, so a successful login can return
                // to it.
                var rootPage = Navigation.ModalStack.Last();
                await Navigation.PushModalAsync(page);
                User user = await page.Result;
                CurrentManager.BottomTabManager.SetBeenPushed(false);
                if (user != null)
                {
                    await Navigation.PopOrSwitchCloseSidePage(rootPage);
                    // Once the login succeeds, pending authentication is processed and the list is
                    // refreshed. Only then is the active-user change announced and the building
                    // access sync run.
                    await CurrentUserManager.ProcessPendingAuthentication();
                    await viewModel?.Refresh();
                    CurrentManager.CurrentUserManager.NotifyActiveUserChanged();
                    await CurrentManager.AllBuildingAccessUseCase.SyncAll();
                    CurrentManager.BuildingAccessSyncManager.TriggerSyncEvent(false);
                }
            }
            catch (Exception error)
            {
                await ExceptionHandled(error);
            }
        }

        private void IsCheckedChanged(object sender, TappedEventArgs e)
        {
            // Senders that are not a CustomCheckBox are ignored, and so are keys of -1 or less.
            // For example, Key -1 is skipped, while Key 0 reaches ChangeActiveUser.
            if (!(sender is CustomCheckBox customCheckBox) || customCheckBox.Key <= -1)
            {
                return;
            }

            viewModel?.ChangeActiveUser(customCheckBox.Key);
        }

        protected override Task<bool> doExceptionHandled(Exception error)
        {
            // Network and server errors go through the shared helper before the base handling
            // produces the result.
            UtilsHelper.NetworkAndServerExceptHandle(error);
            return base.doExceptionHandled(error);
        }
    }
}
