/*
 * Wraps the SDK behind a lazily created single instance that handles initialization, session
 * start, sign-out, universal organisation loading, session checks and app lifecycle hooks.
 * Callback-style SDK calls are turned into tasks through ErrorCodeMapper.asAsync. In each case
 * JsonParser.parseError on the SDK's reply decides success or failure. startSession reports to the
 * callback stored by registerSessionCallbackEvent, so that callback must be registered before a
 * session starts if its outcome is to be seen.
 */
using Access.Sdk;
using Access.StringResources;
using com.cyrodor.wallet.sdk.lib.Models;
using System;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using User = com.cyrodor.Access.Models.User;

namespace AccessControl
{
    public class WalletFacade : CancellableSessionBase, IWalletSdkService, ISessionService
    {
        private static WalletFacade _internalAppService;

        public static IWalletSdkService instance()
        {
            return _internalAppService ?? ( _internalAppService = new WalletFacade() );
        }
        
        public Task<int> initialize( string credentialManagerServiceUrl,
                                      string applicationUUID,
                                      string sdkUUID,
                                      string logLevelName )
        {
            // The task's result is the SDK error code as an int when initialization fails, and 1
            // when it succeeds.
            return ErrorCodeMapper.asAsync<int>( callback =>
            {
                cyrodorSDK.initialize( credentialManagerServiceUrl,
                    applicationUUID,
                    sdkUUID,
                    logLevelName, obj =>
                    {
                        Log.Debug( LazyStringTable.Text29(), LazyStringTable.Text37() + obj );
                        var error = JsonParser.parseError( obj );
                        if ( error != null )
                        {
                            callback?.Invoke( error.Code.ToInt(), null );
                            return;
                        }

                        Log.Debug( LazyStringTable.Text29(), LazyStringTable.Text38() );
                        callback(1, null);
                    } );
            } );
        }

        public void startSession(Action<ErrorDetail> callback = null)
        {
            cyrodorSDK.startSession(obj =>
                            {
                                Log.Debug( LazyStringTable.Text29(), LazyStringTable.Text39() + obj );
                                ErrorDetail error = JsonParser.parseError(obj);
                                // A reply with no parsed error maps to Done and any error maps to
                                // Cancelled. The registered session callback runs before the
                                // caller's own callback.
                                sessionCallback?.Invoke( error == null ? SessionStatus.Done : SessionStatus.Cancelled );
                                callback?.Invoke(error);
                            });
        }

        /// <summary>
        /// Holds only the most recently registered callback. Registering null clears it, after
        /// which session outcomes go unreported.
        /// </summary>
        private Action<SessionStatus> sessionCallback;

        /// <summary>
        /// The callback learns how each started session ended.
        /// </summary>
        public void registerSessionCallbackEvent(Action<SessionStatus> callback = null)
        {
            sessionCallback = callback;
        }

        /// <summary>
        /// Marks the user's account as signed out, then lets the caller restart the app.
        /// </summary>
        public async Task<bool> signOut(User user, Func<Task<bool>> restartApp = null)
        {
            if ( user == null )
            {
                return false;
            }

            // The sign-out is recorded before any restart, so it stays recorded even when
            // restartApp returns false.
            App.Logging.UserSignoutService.GetInstance().AddUserSignout( user.AccountID );
            if ( restartApp != null )
            {
                return await restartApp();
            }

            return true;
        }

        /// <summary>
        /// Loads the universal organisation of the active user; false when there is none.
        /// </summary>
        public Task<bool> initializeUniversal(ulong sessionID = 0)
        {
            // Runs under the given session id, and its token is passed on to the organisation
            // fetch.
            return RunInSession<bool>( async ct =>
            {
                var user = UserRepository.instance().getActiveUser();
                if ( user == null )
                {
                    return false;
                }

                var info = await Platform.ManagerRegistry.Companies.FetchUniversalOrgInfo( user, ct );
                // True only when the fetch returns organisation info.
                return info != null;
            }, sessionID );
        }

        public com.cyrodor.wallet.core.Models.SdkInfo getSdkInfo()
        {
            // The version joins the three build numbers with dots, so Major 2, Minor 5 and
            // BuildNumber 130 give "2.5.130".
            return new com.cyrodor.wallet.core.Models.SdkInfo
            {
                version = BuildInfo.BuildConstants.DefaultSettings.Major + "." + BuildInfo.BuildConstants.DefaultSettings.Minor + "." + BuildInfo.BuildConstants.DefaultSettings.BuildNumber,
                gitHash = BuildInfo.BuildConstants.ShortHash,
            };
        }

        public async Task<bool> isSessionValid(Func<Task<User>> onSelectedUser,
                                                Func<Task<User>> onReloginUser)
        {
            // When the SDK reports it is logged out, the method returns true without looking at
            // any user.
            if ( cyrodorSDK.isLogOut() )
            {
                return true;
            }

            var token = ServiceLocator.get<IUserService>().getActiveUser();
            if ( token == null )
            {
                // onSelectedUser is asked only when there is no active user and the user list,
                // which excludes universal users, is not empty.
                var all = await ServiceLocator.get<IUserService>().getAll();
                if ( all != null &&
                    all.Count > 0 )
                {
                    token = await onSelectedUser();
                }
            }

            // Re-login is requested when no user was found, or when the user has no credential or
            // an invalid one. This includes a user just picked through onSelectedUser.
            if ( token?.Account?.Credential == null ||
                !token.Account.Credential.IsValid )
            {
                token = await onReloginUser();
            }

            // The session counts as valid only if a user remains after these steps.
            return ( token != null );
        }
        
        public string getUDID()
        {
            return cyrodorSDK.getUDID();
        }

        public void applicationLaunching()
        {
        }

        public void applicationWillEnterForeground()
        {
            // Authentication is turned off while the app is in the foreground and turned on again
            // when it goes to the background.
            AuthenticationEventService.AuthenticationEnabled = false;

            Log.Debug( LazyStringTable.Text29(), LazyStringTable.Text30() );
        }

        public void applicationDidEnterBackground()
        {
            AuthenticationEventService.AuthenticationEnabled = true;

            Log.Debug( LazyStringTable.Text29(), LazyStringTable.Text31() );
        }

        public void applicationWillTerminate()
        {
            Log.Debug( LazyStringTable.Text29(), LazyStringTable.Text32() );

            // The SDK is shut down only after the log line is written.
            cyrodorSDK.terminate();
        }
    }
}
