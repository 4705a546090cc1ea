/*
 * Backs an account page: it shows the signed-in user's details and the list of stored users with
 * the active one marked, and it lets the user switch accounts, change the avatar and sign out. The
 * constructor starts a local-only Refresh in the background. Refresh copies the active user's data
 * into bindable properties and rebuilds UserList, and a successful account switch calls it again.
 * Account switching and sign-out each keep their running task so that a second request made while
 * one is in flight is dropped. Refresh, the avatar change and the account switch catch their
 * failures and log them or show a toast instead of throwing.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.wallet.sdk;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Draritia.Core;
using Polly;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Services;
using Xamarin.Forms;
using DorroZo.App.utils;
using UIDispatcher = com.cyrodor.Access.TaskHelper;
using IApplicationContextMenu = Platform.IContextMenuService;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    public partial class AccountPageViewModel : BaseViewModel
    {
        private readonly string TAG = nameof(AccountPageViewModel);

        private string _avatarAbsolutePath;
        private string _avatarText;
        private string environmentText = string.Empty;
        private string _fullName;
        private string _phoneNumber;
        private string _userName;
        private string _lastLogin;
        private string _lastSync;

        private bool _canChangePassword;

        private UserRole _roles;
        private User _user;
        /// <summary>
        /// Starts as an empty collection so bindings have a list before the first Refresh replaces
        /// it.
        /// </summary>
        private ObservableCollection<User> _userList = new ObservableCollection<User>();

        public string AvatarAbsolutePath
        {
            get { return _avatarAbsolutePath; }
            set { _avatarAbsolutePath = value; NotifyPropertyChanged(nameof(AvatarAbsolutePath)); }
        }

        public string AvatarText
        {
            get { return _avatarText; }
            set { _avatarText = value; NotifyPropertyChanged(nameof(AvatarText)); }
        }

        public string EnvironmentText
        {
            get { return environmentText; }
            set { environmentText = value; NotifyPropertyChanged(nameof(EnvironmentText)); }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; NotifyPropertyChanged(nameof(FullName)); }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; NotifyPropertyChanged(nameof(PhoneNumber)); }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; NotifyPropertyChanged(nameof(UserName)); }
        }

        public string LastLogin
        {
            get { return _lastLogin; }
            set { _lastLogin = value; NotifyPropertyChanged(nameof(LastLogin)); }
        }

        public string LastSync
        {
            get { return _lastSync; }
            set { _lastSync = value; NotifyPropertyChanged(nameof(LastSync)); }
        }

        public UserRole Roles
        {
            get { return _roles; }
            set { _roles = value; NotifyPropertyChanged(nameof(Roles)); }
        }

        /// <summary>
        /// Holds the active user as last loaded by Refresh, stored in _user.
        /// </summary>
        public User ActivationUser
        {
            get { return _user; }
            set { _user = value; NotifyPropertyChanged(nameof(ActivationUser)); }
        }

        public bool CanChangePassword
        {
            get { return _canChangePassword; }
            set { _canChangePassword = value; NotifyPropertyChanged(nameof(CanChangePassword)); }
        }

        public ObservableCollection<User> UserList
        {
            get { return _userList; }
            set { _userList = value; NotifyPropertyChanged(nameof(UserList)); }
        }

        private ICommand _signOutCommand;
        public ICommand EditRole
        {
            get { return _editRoleCommand; }
            private set { _editRoleCommand = value; NotifyPropertyChanged(nameof(EditRole)); }
        }

        public ICommand SignOutCommand
        {
            get { return _signOutCommand; }
            set { _signOutCommand = value; NotifyPropertyChanged(nameof(SignOutCommand)); }
        }

        private long shortClickTime = long.MinValue;
        private ICommand _editRoleCommand;

        private const double ShortClickDiff = 0.5;

        /// <summary>
        /// Loads the page from local data only, with no token refresh, on a background task while
        /// loading text is shown. The cancel callback passed to RunWithLoadingText cancels the
        /// token that Refresh checks before filling its fields and again before building the user
        /// list.
        /// </summary>
        public AccountPageViewModel()
        {
            Task.Factory.StartNew(async () =>
            {
                var cts = new CancellationTokenSource();
                await AccessUtilities.LoadingExtensions.RunWithLoadingText(Refresh(cts.Token, true), TranslationData.LOADING,
                   () =>
                   {
                       cts.Cancel();
                   });
            });

            // Signs out the row marked active. If no row is active, the null user makes
            // OnDeleteUser return at once.
            SignOutCommand = new Command((unused) =>
            {
                DeleteUser(UserList.FirstOrDefault(user => user.IsActive));
            });

            // The command parameter is passed on as a string, so a parameter that is not a string
            // arrives as null.
            EditRole = new Command(async (model) =>
            {
                await ShowRoleInfoDialogAsync(model as string);
            });
        }

        public async Task ChangeAvatar(MediaFile mediaFile)
        {
            var activeUser = GetActiveUser();

            try
            {
                // RetryAsync(10) allows the first attempt plus up to ten retries, eleven uploads
                // in all. Only an exception that leaves the lambda triggers a retry, so the inner
                // catch decides whether another attempt happens.
                var policy = Policy.Handle<Exception>().RetryAsync(10);

                await policy.ExecuteAsync(async () =>
                {
                    try
                    {
                        var avatarPath = await CloudClient.updateUserAvatar(activeUser.ID, mediaFile.GetFullPath());
                        loadAvatar(activeUser.FullName, avatarPath);
                    }
                    catch (Exception)
                    {
                        // If the user accepts, rethrowing hands the failure to Polly for another
                        // attempt. If they decline, the exception is swallowed, the policy
                        // finishes normally and no error toast appears. A retry accepted on the
                        // eleventh attempt escapes the policy and reaches the outer catch.
                        if (await Loading.ConfirmAsync(TranslationData.ACCOUNT_CHANGE_AVATAR_RETRY,
                                TranslationData.CONFIRM_TITLE,
                                TranslationData.ACCOUNT_RETRY, TranslationData.CANCEL,
                                true, false, false, true, "ic_info.png", null))
                        {
                            throw;
                        }
                    }
                });
            }
            catch (Exception)
            {
                // Reached when the retries are used up or when something outside the inner try
                // throws.
                await Toast.Error(135,
                        TranslationData.ERROR,
                        TranslationData.ACCOUNT_CHANGE_AVATAR_FAIL, true, true, 2, "");
            }
        }

        /// <summary>
        /// localOnly skips the token refresh. Every exception is logged and swallowed, so callers
        /// such as changeActiveUser carry on after a failed refresh.
        /// </summary>
        public async Task Refresh(CancellationToken cancellationToken = default(CancellationToken), bool localOnly = false)
        {
            try
            { 
                var user = GetActiveUser();

                if (user == null)
                {
                    return;
                }

                var users = IdentityManager.GetUsers();
                var activeUser = GetActiveUser();

                // A cancel before this point leaves every displayed property unchanged.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }


                if (activeUser == null)
                {
                    return;
                }

                this.ActivationUser = activeUser;

                loadAvatar(activeUser.FullName, activeUser.AvatarAbsolutePath);

                string notAvailableStr = TranslationData.GENERAL_NOT_AVAILABLE;

                PhoneNumber = activeUser.PhoneNumber ?? notAvailableStr;
                AvatarText = GeneralUtils.ComputeInitials(activeUser.FirstName, activeUser.LastName);
                // GlobalSetting.LastLogin is multiplied by 1000 before use, so 5 becomes 5000.
                // When it is null, the lifted multiplication yields null and the user's own
                // LastLogin is formatted instead. A null format result shows the not-available
                // text.
                LastLogin = TimeUtils.FormatToProtocol(GlobalSetting.LastLogin * 1000 ?? activeUser.LastLogin, TranslationData.CURRENT_DATE_TIME_FORMAT) ?? notAvailableStr;
                // A null formatted sync time shows the never-synced text.
                LastSync = TimeUtils.FormatToProtocol(DataManager.LastSyncTime, TranslationData.CURRENT_DATE_TIME_FORMAT) ?? TranslationData.ACCOUNT_NEVER_SYNCED;
                UserName = activeUser.UserName;
                FullName = activeUser.FullName?.ToString();

                ObservableCollection<User> userList = new ObservableCollection<User>();

                var ServerName = GeneralUtils.GetServerName(activeUser.Host.ServerUrl);

                // Google users always see their server name. Other users see it only when it is
                // not PROD: a server named TEST shows TEST, while PROD shows nothing.
                if (activeUser.IsGoogleUser)
                {
                    EnvironmentText = GeneralUtils.GetServerName(activeUser.Host.ServerUrl);
                }
                else
                {
                    EnvironmentText = ServerName == "PROD" ? string.Empty : ServerName;
                }

                // If cancellation arrives between the two checks, the loop is skipped. UserList is
                // then replaced by an empty collection while the detail fields are already filled.
                if (!cancellationToken.IsCancellationRequested)
                { // check again if the request has been cancelled
                    foreach (User user1 in users)
                    {
                        // Rows equal to the active user are marked active and cannot be picked as
                        // the new active account. All other rows can be picked.
                        user1.IsActive = user1.Equals(activeUser);
                        user1.IsEnableChangeActive = !user1.Equals(activeUser);
                        userList.Add(user1);
                    }
                }

                // The token is refreshed only on a full refresh. The constructor and
                // changeActiveUser both pass localOnly as true.
                if (!localOnly)
                {
                    await IdentityManager.RefreshToken();
                }
                
                Roles = activeUser.UserRole;

                // A new collection is assigned, so the setter raises one change for the whole
                // list.
                UserList = userList;

                var serverUrl = GlobalSetting.ServerUrl();
                var urls = ServerUtils.GetServerUrlChoices();

                // Both URLs are lower-cased, so a match ignores letter case.
                var index = urls.FirstOrDefault(url => string.Equals(url.Value.ToLower(), serverUrl.ToLower()));
                // Password change is offered for the enterprise or custom server choices, or for
                // Google users on any server.
                CanChangePassword = string.Equals(index.Key, Resource.EnterpriseServer) || string.Equals(index.Key, Resource.Custom) || GlobalSetting.IsGoogleUser();

            }
            catch (Exception ex)
            {
                Log.Exception(TAG, "======= Refresh ==== ", ex);
            }
        }

        /// <summary>
        /// Holds the switch in progress. ChangeActiveUser ignores new requests until that task
        /// completes.
        /// </summary>
        public Task pendingChangeActiveUserTask { get; set; }
        public async Task ChangeActiveUser(long userId)
        {
            if (pendingChangeActiveUserTask != null && !pendingChangeActiveUserTask.IsCompleted)
            {
                return;
            }

            pendingChangeActiveUserTask = changeActiveUser(userId);
            // The status value is inverted before it reaches doHandleIndicator, which sets or
            // clears the changing state on the rows.
            await AccessUtilities.LoadingExtensions.RunWithLoadingIndicator(pendingChangeActiveUserTask, status => doHandleIndicator(userId, !status));
        }

        /// <summary>
        /// Does nothing when the id is unknown, already active, or belongs to a universal user.
        /// After a successful re-authentication it reloads the page from local data and then clears
        /// all saved last filters.
        /// </summary>
        private async Task changeActiveUser(long userId)
        {
            try
            {
                var user = GlobalSetting.UM().Get(userId);
                var active = GetActiveUser();

                if (user != null && !user.Equals(active))
                {
                    if (user.IsUniversalUser)
                    {
                        Log.Debug(TAG, $"======= ChangeActiveUser ==== user {user.UserName} is universal user");
                        return;
                    }

                    Log.Debug(TAG, $"======= ChangeActiveUser ==== Start with User ID = {userId}");


                    var reUser = await GlobalSetting.BL().ReAuthenticate(user, true, false);

                    // A null result means re-authentication failed. The page and the filters stay
                    // as they were.
                    if (reUser == null)
                    {
                        Log.Debug(TAG, $"======= ChangeActiveUser ==== Error with User ID {userId}");
                        await Toast.Error(101,
                            TranslationData.ERROR,
                            TranslationData.ACCOUNT_CHANGE_FAILED, true, true, 2, "");

                        return;
                    }

                    await Refresh(localOnly: true);
                    GlobalSetting.Data().DeleteAllLastFilter();

                    Log.Debug(TAG, $"======= ChangeActiveUser ==== Success with User ID {userId}");
                }
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, $"======= ChangeActiveUser ==== Exception with User ID {userId}", ex);
            }
        }

        /// <summary>
        /// While isChanging is true, every row is disabled for switching. When it is false, every
        /// row except the active one is enabled again. Only the row with userId has its
        /// IsChangingActive flag changed.
        /// </summary>
        private void doHandleIndicator(long userId, bool isChanging)
        {
            ObservableCollection<User> list = UserList;
            foreach (User user in list)
            {
                if (user.ID == userId)
                {
                    user.IsChangingActive = isChanging;
                }

                user.IsEnableChangeActive = !isChanging && !user.IsActive;
            }

            // Reassigning the same instance raises PropertyChanged for UserList after the items
            // were edited in place.
            UserList = list;            
        }

        /// <summary>
        /// Holds the sign-out flow in progress. DeleteUser drops calls until that task completes.
        /// </summary>
        private Task DeleteUserTask;
        public void DeleteUser(User user)
        {
            if (DeleteUserTask != null && !DeleteUserTask.IsCompleted)
            {
                return;
            }

            DeleteUserTask = OnDeleteUser(user);
            DeleteUserTask.ConfigureAwait(false);
        }


        /// <summary>
        /// The user supplies only the company and user names for the confirmation text. The
        /// accepted path does not use it.
        /// </summary>
        private async Task OnDeleteUser(User user)
        {
            if (user == null)
            {
                return;
            }

            await UIDispatcher.RunAsync(async () =>
            {
                await Loading.ShowConfirmPopupPage(TranslationData.CONFIRMATION,
                                                   string.Format(TranslationData.ACCOUNT_SIGN_OUT_CONFIRM, user.CompanyName, user.UserName),
                                                   TranslationData.ACCOUNT_SIGN_OUT, TranslationData.CANCEL,
                                                   (object sender, PopupResult result) =>
                                                   {
                                                       if (result.isAccepted())
                                                       {
                                                           DependencyService.Get<IApplicationContextMenu>()?.CloseLastContextMenu();
                                                           // The sign-out work runs on a background task, so
                                                           // the popup callback returns at once. Event handlers
                                                           // are unregistered before the cloud sync call
                                                           // starts, and the loading overlay is hidden when the
                                                           // indicator reports a status.
                                                           Task.Factory.StartNew(async () =>
                                                           {
                                                               await AccessUtilities.LoadingExtensions.RunWithLoadingIndicator(() =>
                                                               {
                                                                   unregisterAllEvent();
                                                                   return GlobalSetting.CloudSync(true, false, true); 
                                                               },
                                                               status => Loading.Hide());
                                                           });
                                                       }
                                                   },
                                                   false, false, true, "ic_sign_out.png", null);
            }, null);
        }
    }
}
