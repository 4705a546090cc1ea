using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI;
using Platform;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    /// <summary>
    /// The account view model's members that AccountPageViewModel.cs and AccountPage call.
    /// </summary>
    public partial class AccountPageViewModel
    {
        /// <summary>
        /// The avatar upload (IUserService.updateUserAvatar).
        /// </summary>
        private IUserService CloudClient => ServiceLocator.get<IUserService>();

        private User GetActiveUser()
        {
            return ActivedUser;
        }

        /// <summary>
        /// The refresh the account page starts when it appears or the active user changed. The
        /// view model keeps no time of its last refresh, so ignoreCheckTime changes nothing: the
        /// full refresh (with the token refresh) runs.
        /// </summary>
        public Task Refresh(bool ignoreCheckTime)
        {
            return Refresh(default(CancellationToken), false);
        }

        /// <summary>
        /// Shows the avatar stored at the path; with none, the initials stay in its place.
        /// </summary>
        private void loadAvatar(FullName fullName, string avatarPath)
        {
            AvatarAbsolutePath = avatarPath;
            if (string.IsNullOrEmpty(avatarPath))
            {
                AvatarText = GeneralUtils.ComputeInitials(fullName?.First, fullName?.Last);
            }
        }

        /// <summary>
        /// The role's name in an alert.
        /// </summary>
        private Task ShowRoleInfoDialogAsync(string role)
        {
            return Loading.AlertAsync(role, TranslatorUtils.Resources.TranslationData.GENERAL_TEXT);
        }

        /// <summary>
        /// Before the sign-out: this view model registers no event of its own, so there is nothing
        /// to take off.
        /// </summary>
        private void unregisterAllEvent()
        {
        }
    }

    /// <summary>
    /// The stored users and the active user's token (AccountPageViewModel's IdentityManager).
    /// </summary>
    internal static class IdentityManager
    {
        public static IList<User> GetUsers()
        {
            return ManagerRegistry.Users.GetAll();
        }

        /// <summary>
        /// Authenticates the active user again, which renews its token (as ContentPage does).
        /// </summary>
        public static async Task RefreshToken()
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user != null)
            {
                await ManagerRegistry.Authentication.ReAuthenticate(user, false, true);
            }
        }
    }

    /// <summary>
    /// The app-wide state the account view model reads (AccountPageViewModel's GlobalSetting).
    /// </summary>
    internal static class GlobalSetting
    {
        /// <summary>
        /// The active user's last sign-in as the wallet SDK stored it, in seconds since 1970; null
        /// when none is stored.
        /// </summary>
        public static long? LastLogin
        {
            get
            {
                var ticks = ManagerRegistry.Users.GetActiveUser(false)?.lastLoggedInAt ?? 0;
                if (ticks <= 0) return null;
                return new DateTimeOffset(new DateTime(ticks, DateTimeKind.Utc)).ToUnixTimeSeconds();
            }
        }

        public static string ServerUrl()
        {
            return Configuration.Get().ServerUrl;
        }

        public static bool IsGoogleUser()
        {
            return ManagerRegistry.Users.GetActiveUser(false)?.IsGoogleUser ?? false;
        }

        public static UserManager UM()
        {
            return ManagerRegistry.Users;
        }

        public static AuthenticateManager BL()
        {
            return ManagerRegistry.Authentication;
        }

        public static FilterManager Data()
        {
            return ManagerRegistry.Filters;
        }

        /// <summary>
        /// Signs the active user's account out (App.SignOutAccount: its users are removed and, with
        /// no user left, the sign-in shows again). The flags its callers pass (true, false, true)
        /// name nothing the sign-out reads.
        /// </summary>
        public static Task CloudSync(bool signOut, bool keepData, bool notify)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return Task.CompletedTask;

            return App.Instance.SignOutAccount(user.AccountID);
        }
    }

    /// <summary>
    /// The time of the active user's last sync (AccountPageViewModel's DataManager), in
    /// milliseconds since 1970; null without an active user.
    /// </summary>
    internal static class DataManager
    {
        public static long? LastSyncTime
        {
            get
            {
                var user = ManagerRegistry.Users.GetActiveUser(false);
                if (user == null || user.LastSync == default(DateTime)) return null;
                return new DateTimeOffset(DateTime.SpecifyKind(user.LastSync, DateTimeKind.Utc)).ToUnixTimeMilliseconds();
            }
        }
    }

    internal static class GeneralUtils
    {
        /// <summary>
        /// The upper-case first letters of the first and the last name ("anna", "lee" gives "AL").
        /// </summary>
        public static string ComputeInitials(string firstName, string lastName)
        {
            var initials = string.Empty;
            if (!string.IsNullOrEmpty(firstName)) initials += char.ToUpper(firstName[0]);
            if (!string.IsNullOrEmpty(lastName)) initials += char.ToUpper(lastName[0]);
            return initials;
        }

        /// <summary>
        /// The name of the server choice (ServerUtils.GetServerUrlChoices) whose URL is the given
        /// one, compared without case; else the URL's host.
        /// </summary>
        public static string GetServerName(string serverUrl)
        {
            if (string.IsNullOrEmpty(serverUrl)) return string.Empty;

            var choice = DorroZo.App.utils.ServerUtils.GetServerUrlChoices().FirstOrDefault(url => string.Equals(url.Value, serverUrl, StringComparison.OrdinalIgnoreCase));
            if (choice.Key != null) return choice.Key;

            return Uri.TryCreate(serverUrl, UriKind.Absolute, out var uri) ? uri.Host : serverUrl;
        }
    }

    internal static class TimeUtils
    {
        /// <summary>
        /// The time (milliseconds since 1970) in local time with the format; null for no time.
        /// </summary>
        public static string FormatToProtocol(long? milliseconds, string format)
        {
            if (milliseconds == null || milliseconds <= 0) return null;
            return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds.Value).LocalDateTime.ToString(format);
        }
    }
}
