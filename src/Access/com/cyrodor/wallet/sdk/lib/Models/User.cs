/*
 * Wallet-side user profile: identity, names, phone number, token, roles and organization details,
 * with last-update and last-login times held as long tick values.
 */
using com.cyrodor.wallet.sdk.lib.Models;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class User
    {
        public long Id { get; set; }
        public string AvatarUrl { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public long LastUpdateTimeTicks { get; set; }
        public long LastLoginTimeTicks { get; set; }
        public string PhoneNumber { get; set; }
        public string Username { get; set; }
        public string Token { get; set; }
        public string Roles { get; set; }
        public bool CanChangePassword { get; set; }
        public string OrganizationName { get; set; }
        public string OrganizationContact { get; set; }
    }
}
