using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The store reads and writes of UserManager that its other members call.
    /// </summary>
    public partial class UserManager
    {
        /// <summary>
        /// The company of the stored user; -1 when the user is not stored.
        /// </summary>
        public async Task<long> GetCompanyKeyByUserId(long userId)
        {
            User user = await GetAsync(userId);
            return user != null ? user.CompanyID : -1;
        }

        /// <summary>
        /// The stored user of the request's account: the active user when it belongs to that
        /// account, else the first; null when the account has none.
        /// </summary>
        public async Task<User> GetUser(CyrodorAccessRequest request)
        {
            long userId = await GetUserIDBy(request.accountId);
            return userId == -1 ? null : await GetAsync(userId);
        }

        /// <summary>
        /// The ID of the account's user: the active user when it belongs to the account, else the
        /// first stored one; -1 when the account has none.
        /// </summary>
        public async Task<long> GetUserIDBy(long accountId)
        {
            User activeUser = GetActiveUser(false);
            if (activeUser != null && activeUser.AccountID == accountId)
            {
                return activeUser.ID;
            }
            IList<User> users = await GetAllAsync(m => m.AccountID == accountId);
            return users.Count > 0 ? users[0].ID : -1;
        }

        /// <summary>
        /// Saves the user at the server (created, or updated when it has an ID) as the active user,
        /// and stores the server's copy (the user itself when the server gives none back).
        /// </summary>
        public async Task<User> CreateOrUpdateAsync(User user)
        {
            User loggedInUser = GetActiveUser(false) ?? user;
            User saved = await CyrodorApi.Create().ApiSave<User>(loggedInUser, user);
            return await Set(saved ?? user);
        }

        /// <summary>
        /// Gives the stored user with the ID the invitation status of approvalStatus.
        /// </summary>
        public async Task SetUserApprovalStatus(User approvalStatus)
        {
            User user = await GetAsync(approvalStatus.ID);
            if (user != null)
            {
                user.InvitationStatus = approvalStatus.InvitationStatus;
                await Set(user);
            }
        }

        public async Task DeleteAsync(IEnumerable<User> users)
        {
            foreach (User user in users.ToList())
            {
                await DeleteAsync(user.ID);
            }
        }

        /// <summary>
        /// A new random 256-bit AES key, in Base64.
        /// </summary>
        private Task<string> generateAesKey()
        {
            using (var aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                return Task.FromResult(Convert.ToBase64String(aes.Key));
            }
        }

        /// <summary>
        /// The instance ManagerRegistry keeps (UserManager.GetInstance() in VirtualWalletParamsPage).
        /// </summary>
        public static UserManager GetInstance() => global::Platform.ManagerRegistry.Users;
    }
}
