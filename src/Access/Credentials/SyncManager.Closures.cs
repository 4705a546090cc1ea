using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using Cyteno.Core.Extensions;
using WalletModels = com.cyrodor.wallet.sdk.lib.Models;

namespace Credentials {
    /// <summary>
    /// The Run half of SyncManager's closures: each reads the app's users through SyncService
    /// and reports wallet users (or the media path) through the closure's callback.
    /// </summary>
    public partial class SyncManager {
        /// <summary>
        /// The wallet SDK's view of an app user.
        /// </summary>
        internal static WalletModels.User ToWalletUser(User user) {
            return new WalletModels.User {
                Id = user.ID,
                AvatarUrl = user.AvatarUrl,
                FirstName = user.FullName?.First,
                LastName = user.FullName?.Last,
                LastUpdateTimeTicks = user.LastSync.ToJavaTicks(),
                LastLoginTimeTicks = user.lastLoggedInAt,
                PhoneNumber = user.Phone,
                Username = user.UserName,
                Token = user.Token,
                Roles = user.Role.ToString(),
                CanChangePassword = user.AllowPasswordLogin,
                OrganizationName = user.CompanyName
            };
        }

        /// <summary>
        /// The active user with its avatar: the callback becomes the manager's logger, and
        /// AvatarSyncClosure reports the wallet user through this closure's own callback.
        /// </summary>
        private sealed partial class SimpleSyncClosure {
            internal async Task Run() {
                User accessUser = SyncService.GetUserManager().GetActiveUser(false);
                if (accessUser == null) {
                    manager.ReportError(SWDKErrorCode.USER_DOESNT_EXIST, callback, methodName);
                    return;
                }

                manager.SetLogger(callback);
                AvatarSyncClosure avatarClosure = new AvatarSyncClosure();
                avatarClosure.accessUser = accessUser;
                avatarClosure.walletUser = ToWalletUser(accessUser);
                avatarClosure.simpleClosure = this;
                await avatarClosure.Run();
            }
        }

        /// <summary>
        /// Signs the signed-in account in at each of its organisations (the last one syncs the
        /// notifications) and reports the account's users.
        /// </summary>
        private sealed partial class CancellableSyncClosure {
            internal async Task Run() {
                AccountFilter accountFilter = new AccountFilter();
                accountFilter.account = await SyncService.GetSyncApi().validateAccountV1(methodName, cancellationToken);
                if (accountFilter.account == null) {
                    manager.ReportError(SWDKErrorCode.NOT_FOUND_ACCOUNT_CONTEXT, callback, methodName);
                    return;
                }

                CompanyListClosure companyClosure = new CompanyListClosure();
                companyClosure.accountFilter = accountFilter;
                companyClosure.companies = await SyncService.GetSyncApi().getAllCompanies(false, true, methodName, cancellationToken);
                companyClosure.index = 0;
                foreach (Company company in companyClosure.companies) {
                    cancellationToken.ThrowIfCancellationRequested();
                    companyClosure.index++;
                    CompanyUserClosure companyUserClosure = new CompanyUserClosure();
                    companyUserClosure.company = company;
                    companyUserClosure.companyClosure = companyClosure;
                    await companyUserClosure.RunAsync();
                }

                IList<User> users = await SyncService.GetUserManager().GetAllAsync() ?? new List<User>();
                IList<WalletModels.User> walletUsers = users.Where(accountFilter.MatchesAccount).Select(ToWalletUser).ToList();
                manager.ReportErrorWithOptions(new WalletModels.LazyList<WalletModels.User>(walletUsers), callback, methodName, true);
            }
        }

        /// <summary>
        /// The media file named key of the user whose id source holds (the active user when it
        /// holds none), fetched with label as the request's tag; reports the file's path.
        /// </summary>
        private sealed partial class ContextSyncClosure {
            internal async Task Run() {
                long userId;
                User user = long.TryParse(source, out userId) ? await SyncService.GetUserManager().GetAsync(userId) : SyncService.GetUserManager().GetActiveUser(false);
                SyncRequest request = new SyncRequest();
                request.SetFileName(key);
                request.SetUseLocal(true);
                if (user != null) {
                    request.SetAccountId(user.AccountID);
                    request.SetUserId(user.ID);
                }

                MediaFile mediaFile = await SyncService.GetSyncApi().Sync(request, false, label, true, default(CancellationToken));
                if (mediaFile == null) {
                    manager.ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }

                manager.ReportErrorWithOptions(mediaFile.GetFullPath(), callback, methodName, true);
            }
        }

        /// <summary>
        /// The active user, synced again when its last sync is older than ticks (Java ticks),
        /// with its avatar fetched under label as the request's tag.
        /// </summary>
        private sealed partial class TimedSyncClosure {
            internal async Task Run() {
                User user = SyncService.GetUserManager().GetActiveUser(false);
                if (user == null) {
                    manager.ReportError(SWDKErrorCode.USER_DOESNT_EXIST, callback, methodName);
                    return;
                }

                if (user.LastSync < ticks.FromJavaTicks()) {
                    user = await SyncService.GetUserManager().SyncAllData(user.AccountID, user.ID) ?? user;
                }

                WalletModels.User walletUser = ToWalletUser(user);
                SyncRequest request = new SyncRequest();
                request.SetFileName(user.AvatarUrl);
                request.SetUseLocal(true);
                request.SetAccountId(user.AccountID);
                request.SetUserId(user.ID);
                MediaFile mediaFile = await SyncService.GetSyncApi().Sync(request, false, label, true, default(CancellationToken));
                walletUser.AvatarUrl = mediaFile?.GetFullPath() ?? walletUser.AvatarUrl;
                manager.ReportErrorWithOptions(walletUser, callback, methodName, true);
            }
        }

        /// <summary>
        /// The stored user whose id key holds, as a wallet user.
        /// </summary>
        private sealed partial class StringSyncClosure {
            internal async Task Run() {
                long userId;
                User user = long.TryParse(key, out userId) ? await SyncService.GetUserManager().GetAsync(userId) : null;
                if (user == null) {
                    manager.ReportError(SWDKErrorCode.USER_DOESNT_EXIST, callback, methodName);
                    return;
                }

                manager.ReportErrorWithOptions(ToWalletUser(user), callback, methodName, true);
            }
        }
    }
}
