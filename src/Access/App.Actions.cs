/*
 * Actions on the App class that move the user to pairing or home, sign users out by account, and
 * start location updates, building sync and jailbreak checks through shared managers. Both
 * sign-out paths delete users through ManagerRegistry.Users, then call checkAuthPair with a
 * callback that shows an alert only when a non-universal user was removed, and finish with
 * onSignedOut.
 */
using com.cyrodor.Access;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.BL.Managers;
using AccessControl;
using Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace com.cyrodor.Access
{
    public partial class App : Draritia.Core.Application
    {
        #region actions
        /// <summary>
        /// Declared async void, so callers cannot await it or catch its exceptions.
        /// </summary>
        public async void gotoPair()
        {
            if (_hasPairedUser)
            {
                await openHome();
            }
            else
            {
                // Openers are cleared before the pairing screen opens when no user is paired.
                await clearOpeners();
                await openPairing(false, false);
            }
        }
        #endregion

        private async Task performSignOut(long accountId)
        {
            try
            {
                // Holds _locker so that sign-outs run one at a time; the finally block releases it
                // even if a deletion or the alert throws.
                await _locker.WaitAsync();

                var manager = ManagerRegistry.Users;
                IList<User> users = await manager.GetAllAsync(u => u.AccountID == accountId);

                if (users != null && users.Count() > 0)
                {
                    // The first user's name is read now because the users are deleted below and
                    // the alert uses it afterwards.
                    var userName = users[0].UserName;
                    var showAlert = false;

                    for (int i = 0; i < users.Count(); i++)
                    {
                        User user = users[i];
                        // One non-universal user is enough to show the alert; for example, one
                        // universal and one normal user for the account gives an alert.
                        if (!user.IsUniversalUser)
                            showAlert = true;

                        await LoadingRunner.RunWithLoadingText(manager.DeleteUser(user, true));
                    }

                    // The alert runs as the callback passed to checkAuthPair, after all of the
                    // account's users are deleted.
                    await checkAuthPair(default, async () =>
                    {
                        if (showAlert)
                            await Loading.AlertAsync(string.Format(TranslationData.USER_SIGNOUT_INFORM, userName), null, null, false, true, AlertHost.Instance.GetToken());
                    });
                    onSignedOut();
                }
            }
            finally
            {
                _locker.Release();
            }
        }

        public async Task performSessionOut(long accountId)
        {
            // Zero or negative account ids are ignored.
            if (accountId <= 0)
                return;

            var manager = ManagerRegistry.Users;
            var user = await manager.GetAsync(accountId);

            if (user == null)
                return;

            var userName = user.UserName;
            var showAlert = !user.IsUniversalUser;

            await manager.DeleteUser(user, true);

            await checkAuthPair(default, async () =>
            {
                if (showAlert)
                    await Loading.AlertAsync(string.Format(TranslationData.SESSION_SIGNOUT_INFORM, userName), null, null, false, true, AlertHost.Instance.GetToken());
            });
            onSignedOut();
        }

        private static async Task<bool> removeLoneUniversalUser()
        {
            IList<User> users = ManagerRegistry.Users.GetAll(null);

            foreach (var user in users)
            {
                // Deletes only the first universal user that is the only user for its account,
                // then returns true; returns false if no such user exists.
                if (user.IsUniversalUser && users.Count(u => u.AccountID == user.AccountID) == 1)
                {
                    await ManagerRegistry.Users.DeleteUser(user, true);
                    return true;
                }
            }
            return false;
        }

        private static async Task syncBuildings(CancellationToken cancellationToken)
        {
            BuildingAccessManager syncManager = ManagerRegistry.BuildingAccesses;
            await syncManager.SyncAll(false, cancellationToken, false, false);
            // Raises the sync event only after SyncAll has completed.
            syncManager.TriggerSyncEvent(true);
        }

        private async Task startUpdateLocation()
        {
            // Waits on _locationReady while permission or a location request is pending, so
            // updates start only after that finishes.
            if (isLocationPermissionPending() || isLocationRequestRunning())
                await _locationReady.Task;

            await AccessManager2.GetInstance().StartUpdateLocation();
        }

        private async Task<bool> checkJailbroken()
        {
            return await AccessManager2.GetInstance().CheckJailbroken(onJailbroken);
        }

        private static async Task requestLocationWhileUsingInApp(bool isIOS)
        {
            await AccessManager2.GetInstance().RequestLocationWhileUsingInApp(isIOS);
        }
    }
}
