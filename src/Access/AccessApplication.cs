/*
 * Handles start-up navigation and incoming deep links. InitializeNavigation shows the start page
 * once and then completes TaskWaitApp. WaitInitNavigation awaits that task, so ProcessDeepLinkData
 * does not act before the start page is shown. Deep-link data is decoded from Base64 into JSON and
 * routed by LinkManager.OpenFromUrlType to a handler. The review helpers act only when a
 * ReviewController is present.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Resources;

namespace com.cyrodor.Access {
    public partial class App : Draritia.Core.Application {

        private async Task InitializeNavigation() {
            // StartScreenTask serves as a once-only guard: a later call finds it set and does
            // nothing.
            if (StartScreenTask == null) {
                await global::Platform.ApplicationService.TryWaitSecureScreen();
                StartScreenTask = ShowStartPage(CreateStartPage(), false, false);
                await StartScreenTask;

                // Completing TaskWaitApp releases every caller waiting in WaitInitNavigation;
                // TrySetResult does not throw if the task is already completed.
                if (TaskWaitApp != null) {
                    TaskWaitApp.TrySetResult(true);
                    GetNavigationReadyCommand()?.Execute(null);
                    global::App.Auth.EventTracker.endAppTag(new EventModel() { result = EventResult.SUCCESS, message = textResources.getString("text-success-wallet") });
                }
            }
        }

        private static async Task<bool> WaitInitNavigation() {
            // With no TaskWaitApp there is nothing to wait for, so the method returns true at
            // once.
            if (TaskWaitApp != null)
                await TaskWaitApp.Task;
            return true;
        }

        private async Task InitializeReviewRoleIfNecessary() {
            // Developer mode is enabled for the active user even when no ReviewController exists.
            global::Platform.ManagerRegistry.Users.enableDeveloperModeForActiveUser();
            if (ReviewController != null)
                await ReviewController.RoleChanged();
        }

        private async Task ShowFirstPageIfReview() {
            if (ReviewController != null)
                await ReviewController.OpenFirstPage();
        }

        async Task HideInstallerPageIfNeccessary() {
            if (ReviewController != null)
                await ReviewController.CloseInstallerPage();
        }

        public async Task CloseAllModalsAndToMainPage() {
            // Pops only the topmost modal from MainPage's stack, without animation.
            await MainPage.Navigation.PopModalAsync(false);
        }

        public async Task CloseAllModalsToPAce() {
            await FindModalHostPage().Navigation.PopModalAsync(false);
        }

        /// <summary>
        /// This method is async void, so callers start the reopen but cannot await it.
        /// </summary>
        private async void ReopenFirstPage() {
            await OpenFirstPage(true, null);
        }

        public async Task<User> ProcessDeepLinkData(string data) {
            UpdateStatus(StringTable.BZ());
            try {
                await com.cyrodor.Access.TaskHelper.RunAsync(() => WaitInitNavigation(), null);
                Log.Privacy(TAG, string.Concat(StringTable.Bz(), data));
                // The input is Base64 text holding JSON; a malformed string makes decoding or
                // parsing throw, and the catch below handles it.
                string json = StringExtension.Base64Decode(data);
                Log.Privacy(TAG, string.Concat(StringTable.bA(), json));
                JSONObject jsonData = new JSONObject(json);
                LinkManager.LastDeepLinkData = data;
                IsProcessingDataFromDeepLink = false;

                // Only ResetPassword and Active return a User; the other types, and any type not
                // listed, end with null.
                switch (LinkManager.OpenFromUrlType) {
                    case LinkType.ResetPassword:
                        return await ProcessResetCredentialLink(jsonData, false, null);
                    case LinkType.Active:
                        return await ProcessActivationLink(jsonData);
                    case LinkType.Invite:
                        await new global::App.Security.AccountLoader().HandleInvitationAsync(new InvitationNotification(jsonData), null);
                        return null;
                    case LinkType.AcceptCredential:
                        await ProcessAcceptCredentialLink(jsonData);
                        break;
                    case LinkType.TransferCredential:
                        await ProcessTransferCredentialLink(jsonData);
                        break;
                }
            } catch (Exception ex) {
                // Exceptions go to the registered listener instead of propagating, and the method
                // then returns null.
                await global::App.Access.ListenerRegistry.GetListener().ExceptionHandled(ex, false);
            }
            return null;
        }
    }
}
