/*
 * Handles incoming building-access and invitation push messages and starts their work on
 * background tasks. For a building-access message, an open-door request waits up to 20 seconds for
 * the app UI to be ready and then calls ReleaseAccessAsync; any other action triggers a sync
 * unless the app runs offline. For an invitation, a popup is shown whose buttons create an account
 * through AccessHelper.AuthenticateAccountAsync. Both public methods return once the background
 * work is started, so their result says whether the message was accepted, not whether its work
 * succeeded. Two static lists, shared by every instance, screen out repeated messages.
 */
namespace App.Security
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using com.cyrodor.Access.BL.Managers;
    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.UI.Pages;
    using com.cyrodor.Access.UI.Services;
    using Cyteno.Core.Extensions;
    using Cyteno.Core.Services;
    using Rg.Plugins.Popup.Services;
    using Xamarin.Forms;

    using System;

    public partial class AccountLoader
    {
        /// <summary>
        /// Tag used for every log entry written by this class.
        /// </summary>
        private const string HandlerName = "RemoteNotificationHandler";
        /// <summary>
        /// Uuids of non-open-door messages for which a sync was triggered, checked before a new
        /// message is processed. A Uuid is recorded only after the sync is triggered, so a message
        /// skipped because the app runs offline is not recorded and is processed again if it
        /// arrives later.
        /// </summary>
        private static IList<string> processedUuids = new List<string>();
        /// <summary>
        /// Holds the BuildingAccessIds of open-door requests that are still in progress. An id is
        /// added just before its task starts and removed when it ends.
        /// </summary>
        private static IList<long> activeAccessIds = new List<long>();

        #region Public Methods

        /// <summary>
        /// Handle the remote notification message receive
        /// </summary>
        /// <param name="buildingAccessNotification"></param>
        /// <returns></returns>
        public Task<bool> HandleBuildingAccessAsync(BuildingAccessNotification buildingAccessNotification)
        {
            // Logging happens before the null check, so a null message is still logged as False.
            Log.Debug(HandlerName, string.Format(
                "BuildingAccessNotification is {0}",
                buildingAccessNotification != null));
            // A null message is rejected and no work is scheduled.
            if (buildingAccessNotification == null) return Task.FromResult(false);

            Log.Debug(HandlerName, string.Format(
                "BuildingAccessNotification.CompanyId is {0}",
                buildingAccessNotification.CompanyId));

            Log.Debug(HandlerName, string.Format(
                "BuildingAccessNotification.BuildingAccessId is {0}",
                buildingAccessNotification.BuildingAccessId));

            Log.Debug(HandlerName,
                "BuildingAccessNotification.BodyMessage is " +
                buildingAccessNotification.BodyMessage);

            Log.Debug(HandlerName, string.Format(
                "BuildingAccessNotification.NotifyAction is {0}",
                buildingAccessNotification.NotifyAction));

            Log.Debug(HandlerName, string.Format(
                "BuildingAccessNotification.UserId is {0}",
                buildingAccessNotification.UserId));

            Log.Debug(HandlerName,
                "BuildingAccessNotification.Uuid is " +
                buildingAccessNotification.Uuid);

            if (buildingAccessNotification.NotifyAction == BuildingAccessAction.OpenDoor)
            {
                var id = buildingAccessNotification.BuildingAccessId;
                // The check and the add share one lock with the removal in the finally block, so
                // two messages with the same non-negative id arriving together cannot both start a
                // release task.
                lock (activeAccessIds)
                {
                    if (activeAccessIds.Contains(id)) {
                        Log.Debug(HandlerName, string.Format("BuildingAccessNotification.OpenDoor with Id - {0} already processed skipping", id));
                        return Task.FromResult(false);
                    }
                    // Negative ids are never recorded, so they always pass the duplicate check;
                    // for example, two messages with id -1 both start a release task.
                    if (id >= 0)
                    {
                        activeAccessIds.Add(id);
                    }
                }

                // Not awaited, so the method goes on and returns true at once while the wait and
                // release run on the thread pool.
                Task.Run(async () =>
                {
                    try
                    {
                        Log.Debug(HandlerName, "BuildingAccessNotification.OpenDoor is handled");
                        await this.SyncAndReleaseAsync(id);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(HandlerName, "Error while processing Building Acces notification", ex);
                    }
                    finally
                    {
                        // The id is freed whether the release succeeded, timed out or threw, so a
                        // later message for the same id is accepted again.
                        if (id >= 0)
                        {
                            lock (activeAccessIds)
                            {
                                if (activeAccessIds.Contains(id)) {
                                    activeAccessIds.Remove(id); // remove opendoor notification
                                }
                            }
                        }
                    }
                    return Task.FromResult(true);
                });
            }
            else
            {
                // Messages for a user that the user manager does not return are rejected with
                // false before any work starts.
                var toUser = SsoServiceLocator.GetUserManager().Get(buildingAccessNotification.UserId);
                if (toUser == null) {
                    return Task.FromResult(false);
                }
                // Messages without a Uuid are never treated as repeats.
                if (!buildingAccessNotification.Uuid.IsNullOrEmpty())
                {
                    if (processedUuids.Contains(buildingAccessNotification.Uuid)){
                        {
                            return Task.FromResult(false);
                        }
                    }
                }
                // Only logs and calls SetFirstTime(true) when IsFirstTime reports true;
                // IsFirstTime is also one of the conditions PollSyncAsync keeps waiting on.
                if (OfflineMode.IsFirstTime())
                {
                    Log.Debug(HandlerName, "The handler for the remote notification when app is not running");
                    OfflineMode.SetFirstTime(true);
                }

                // Not awaited; the sync runs in the background and its errors are only logged.
                Task.Run(async () =>
                {
                    try
                    {
                        await this.ProcessBuildingAccessAsync(buildingAccessNotification);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(HandlerName, "Error while processing Building Access notification", ex);
                    }
                    return Task.FromResult(true);
                });
            }

            // Reached by both branches once the background task has been started, so true here
            // means accepted, not completed.
            Log.Debug(HandlerName, "Remote notification finish processing");
            return Task.FromResult(true);
        }

        /// <summary>
        /// Handle the Invitation remote notification message receive
        /// </summary>
        /// <param name="invitationNotification"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public Task<bool> HandleInvitationAsync(InvitationNotification invitationNotification, Action action = null)
        {
            // A null or canceled invitation is rejected and no popup is shown.
            if (invitationNotification == null ||
                invitationNotification.Status == InvitationStatus.Canceled)
            {
                return Task.FromResult(false);
            }

            // The whole popup flow runs in a background task that is not awaited, so the caller
            // gets true before the user answers.
            Task.Run(async () =>
            {
                // Set only by the popup action handlers below; the background task waits on it at
                // the end.
                var completion = new TaskCompletionSource<bool>();
                // The lambda given to the page reports whether the invitation is still pending,
                // and it reads the status each time it is called.
                var invitePopup = new CyrodorPopupPage(() => invitationNotification.Status == InvitationStatus.Pending);
                // Finds the local user whose AccountID matches the invitation's account; the
                // branch below compares that user's company with the inviting company.
                var user = SsoServiceLocator.GetUserManager().Get(she => she.AccountID == invitationNotification.AccountId);

                // Taken only when that account is known locally and already belongs to the
                // inviting company; every other case, including no matching user, uses the second
                // popup.
                if (user != null && user.CompanyID == invitationNotification.CompanyId)
                {
                    // User invited into his own company
                    await invitePopup.InitAsync(
                        null,
                        imageProvider: () => invitePopup.createCompanyInitialsImage(user.CompanyName),
                        titleProvider: () => GlobalResource.LB_COMPANY_INVITATION_RECEIVED,
                        valueProvider: () =>
                        {
                            string inviteMessage = GlobalResource.LB_MULTIACCOUNT_OWNER_MESSAGE;
                            // Puts the invitation's company name where the resource text holds the
                            // AppResourceKeys.MAKED_VALUE placeholder.
                            inviteMessage = inviteMessage.Replace(AppResourceKeys.MAKED_VALUE,
                                invitationNotification.CompanyName);

                            return inviteMessage;
                        },
                        pa1: new PopupAction(
                            GlobalResource.BTN_Accept,
                            IconFontResource.IC_check,
                            null,
                            async () =>
                            {
                                // Popup removal is queued on the main thread and not awaited, so
                                // account creation can start before the popup is gone.
                                AccessHelper.RunOnMainThreadAsync(async () => await PopupNavigation.Instance.RemoveAnyPageAsync(false));
                                // Kind is Accepted for a pending invitation and Existing
                                // otherwise; for example, status Accepted gives
                                // AccountKind.Existing.
                                await this.CreateAccountAsync(
                                    invitationNotification.AccountName,
                                    invitationNotification.CompanyId,
                                    invitationNotification.Status == InvitationStatus.Pending ? AccountKind.Accepted : AccountKind.Existing,
                                    invitationNotification.AuthenticationMethods);
                                // The caller's callback runs only after the account call has
                                // returned.
                                if (action != null) action();
                                completion.TrySetResult(true);
                            }),
                        pa2: new PopupAction(
                           GlobalResource.BTN_Decline,
                           IconFontResource.IC_State_Warning,
                           null,
                           async () =>
                           {
                               AccessHelper.RunOnMainThreadAsync(async () => await PopupNavigation.Instance.RemoveAnyPageAsync(false));
                               // Declining records a Declined account only for a pending
                               // invitation; for other statuses it just closes the popup, and
                               // action is not invoked on decline.
                               if (invitationNotification.Status == InvitationStatus.Pending)
                               {
                                   await this.CreateAccountAsync(
                                       invitationNotification.AccountName,
                                       invitationNotification.CompanyId,
                                       AccountKind.Declined,
                                       invitationNotification.AuthenticationMethods);
                               }
                               completion.TrySetResult(true);
                           })
                    );
                }
                else
                {
                    // User invited in other company
                    await invitePopup.InitAsync(
                        userProvider: () => SsoServiceLocator.GetUserManager().Get(she => !(she.AccountID == invitationNotification.AccountId)),
                        imageProvider: () => invitationNotification.Status == InvitationStatus.Accepted ? null : invitePopup.createInitialialsImage(),
                        titleProvider: () => invitationNotification.Status == InvitationStatus.Accepted ? invitationNotification.Status.Translate() : GlobalResource.LB_PENDING_INVITATION,
                        valueProvider: () =>
                        {
                            var statusMessage = "";
                            // Accepted invitations get the accepted text; every other status,
                            // Pending included, gets the existing-account text, each with the
                            // company name formatted into it.
                            if (invitationNotification.Status == InvitationStatus.Accepted)
                            {
                                statusMessage = String.Format(GlobalResource.LB_TWOACCOUNT_ACCEPTED,
                                    invitationNotification.CompanyName);
                            }
                            else
                            {
                                statusMessage = String.Format(GlobalResource.LB_TWOACCOUNT_EXISTING,
                                invitationNotification.CompanyName);
                            }

                            return statusMessage;
                        },
                        pa1: invitationNotification.Status == InvitationStatus.Pending ? null : new PopupAction(
                            GlobalResource.BTN_NEXT,
                            IconFontResource.IC_Arrow_Right,
                            null,
                            async () =>
                            {
                                // This button exists only when the status is not Pending, so the
                                // kind passed below always comes out as Existing.
                                AccessHelper.RunOnMainThreadAsync(async () => await PopupNavigation.Instance.RemoveAnyPageAsync(false));
                                await this.CreateAccountAsync(
                                    invitationNotification.AccountName,
                                    invitationNotification.CompanyId,
                                    invitationNotification.Status == InvitationStatus.Pending ? AccountKind.Accepted : AccountKind.Existing,
                                    invitationNotification.AuthenticationMethods);
                                // As in the first popup, the callback runs only after the account
                                // call returns.
                                if (action != null) action();
                                completion.TrySetResult(true);
                            })
                    );
                }
                // Clears any popup already on screen before pushing this one with animation;
                // queued on the main thread and not awaited.
                AccessHelper.RunOnMainThreadAsync(async () =>
                {
                    await PopupNavigation.Instance.RemoveAnyPageAsync(false);
                    await PopupNavigation.Instance.PushAsync(invitePopup, true);
                });
                // Holds the background task until one of the action handlers sets the completion
                // source.
                await completion.Task;
                return Task.FromResult(true);
            });
            return Task.FromResult(true);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Waits until the app is ready, then releases the access for the given id
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        private async Task SyncAndReleaseAsync(long accountId)
        {
            // False when PollSyncAsync has not finished within 20 seconds.
            var success = await this.WaitSyncWithTimeoutAsync();
            if (!success)
            {
                Log.Debug(HandlerName, "BuildingAccessHandler not intialized for default instance. Exiting opendoor command");
                // On timeout the release is skipped, and the finally block in
                // HandleBuildingAccessAsync still frees the id.
                return;
            }
            // accountId here is the BuildingAccessId passed in from HandleBuildingAccessAsync.
            await this.ReleaseAccessAsync(accountId);
        }

        /// <summary>
        /// Triggers a sync for the notification unless the app runs offline
        /// </summary>
        /// <param name="buildingAccessNotification"></param>
        /// <returns></returns>
        private async Task ProcessBuildingAccessAsync(BuildingAccessNotification buildingAccessNotification)
        {
            // When offline the method returns before the sync is triggered and before the Uuid is
            // recorded.
            var runOffline = await SsoServiceLocator.CheckRunOffline(CancellationToken.None);
            if (runOffline)
            {
                return;
            }
            Log.Debug(HandlerName, "TriggerSyncForRemoteNotification");
            SsoServiceLocator.GetSyncService().TriggerSyncForRemoteNotification();
            // Recording the Uuid after the sync lets the duplicate check in
            // HandleBuildingAccessAsync skip later copies of this message.
            if (!buildingAccessNotification.Uuid.IsNullOrEmpty())
                processedUuids.Add(buildingAccessNotification.Uuid);
        }

        /// <summary>
        /// Waits until the app is ready, the main page is set, the app is not busy
        /// and it is not the first launch.
        /// </summary>
        /// <returns></returns>
        private async Task PollSyncAsync()
        {
            // First waits for the app instance to report ready, and only then starts polling.
            await com.cyrodor.Access.App.GetInstance().IsReadyAsync();

            // Checks every 100 ms and keeps waiting while any of the three conditions holds, with
            // no limit of its own; the caller supplies the timeout.
            while (com.cyrodor.Access.App.GetInstance().GetMainPage() == null || com.cyrodor.Access.App.GetInstance().IsBusy() || OfflineMode.IsFirstTime())
            {
                await Task.Delay(100);
            }
        }

        /// <summary>
        /// check UI running, with a time limit of 20s
        /// </summary>
        /// <returns></returns>
        protected async Task<bool> WaitSyncWithTimeoutAsync() {
            // 20000 ms, that is 20 seconds.
            const int TaskTimeout = 20000;            
           
            Log.Debug(HandlerName, "Start check for UI is running");
            // Started before the race; it is not cancelled when the delay wins, so it keeps
            // polling in the background.
            var task = this.PollSyncAsync();
            // WhenAny returns whichever task ends first; only the polling task finishing first
            // counts as success.
            if (await Task.WhenAny(task, Task.Delay(TaskTimeout)) == task)
            {
                Log.Debug(HandlerName, "UI is running so move ahead with issuing a command");
                return true;
            }
            else
            {
                Log.Debug(HandlerName, "Timeout UI is not running - No further commands to run");
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Passes its arguments straight to AccessHelper.AuthenticateAccountAsync; callers pass the
        /// invitation's AccountName as login, CompanyId as accountId and AuthenticationMethods as
        /// secret.
        /// </summary>
        private async Task<Account> CreateAccountAsync(string login, long accountId, AccountKind authType, string secret)
        {
            Account account = await AccessHelper.AuthenticateAccountAsync(login,
                                                                           accountId,
                                                                           authType,
                                                                           secret);
            return account;
        }
    }
}
