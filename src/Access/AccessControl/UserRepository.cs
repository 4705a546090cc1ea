/*
 * Serves user records from a lazily created single instance that reads and writes through an
 * identity store and uploads avatars through a shared credential service. Listing users runs
 * inside a cancellable session, and the avatar update turns a callback-based upload into a task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.core.Services.Implementations;

namespace AccessControl
{
    public partial class UserRepository : CancellableSessionBase, IUserService, ISessionService
    {
        private static UserRepository _internalUserService;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static IUserService instance()
        {
            return _internalUserService ?? ( _internalUserService = new UserRepository() );
        }

        private readonly IIdentityStore _databaseService = new DatabaseImpl();
        private readonly CredentialService.SharedServices _userPicServiceImpl = CredentialService.SharedServices.instance();

        public Task<IList<User>> getAll(Func<User, bool> filter = default )
        {
            return RunInSession<IList<User>>( async ct =>
            {
                // Universal users are always left out, and the caller's filter only narrows what
                // remains. A null filter returns every non-universal user.
                return _databaseService.getAll<User>(u => !u.IsUniversalUser && (filter == null || filter(u)));
            }, 0 );
        }

        public User getActiveUser()
        {
            return _databaseService.getActiveUser();
        }

        public Task setActiveUser(User user, bool isForceSetUniversal = false) => _databaseService.setActiveUser(user, isForceSetUniversal);

        public User getUser(long id) => _databaseService.get<User>(id);

        public Task<string> updateUserAvatar(long userId, string absPath)
        {
            return ErrorCodeMapper.asAsync<string>( callback =>
            {
                _userPicServiceImpl.uploadUserPhoto(userId, absPath, response =>
                {
                    var error = JsonParser.parseError( response );
                    // On a parsed error the task gets a null path together with that error, and no
                    // avatar sync is attempted.
                    if (error != null)
                    {
                        callback(null, error);
                        return;
                    }

                    // The user is read again by id, and the path that syncUserAvatar reports
                    // becomes the task's result.
                    syncUserAvatar(getUser(userId), (path) => callback(path, null));
                });
            });
        }
    }
}
