/*
 * Password change kinds: normal, expired or initial. Normal is zero, so an unset value reads as a
 * normal change.
 */
namespace com.cyrodor.Access.Models
{
    public enum PasswordChangeType
    {
        Normal, Expired, Intitial,
        /// <summary>
        /// The names the account page uses (same values): a change of the current password, and
        /// of the initial one.
        /// </summary>
        CHANGE_CURRENT_PASSWORD = Normal,
        CHANGE_INIT_PASSWORD = Intitial
    }
}
