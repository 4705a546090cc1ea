/*
 * Extends an account context with a user ID and an access token through new methods that hide the
 * base accessors. On a UserContext reference, GetAccountId returns the token and GetCredential
 * returns the user ID, while a base-typed reference still reaches the account fields.
 */
using App.Auth;
using com.cyrodor.Access.Models;

namespace Sessions
{
    public class UserContext : AccountContext
    {
        private string _accessToken;
        private long _userID;

        public UserContext(long userID, long accountID, Credential credential, string checkCode) : base(accountID,
            credential, checkCode)
        {
            SetAccountId(userID);
        }

        /// <summary>
        /// The token is stored first. If context is null, only the user ID is set, and the account
        /// fields stay 0 and null.
        /// </summary>
        public UserContext(long userID, AccountContext context, string token)
        {
            if (context != null)
            {
                SetCheckCode(token);
                base.SetAccountId(context.GetAccountId());
                SetCredential(context.GetCredential());
                base.SetCheckCode(context.GetCheckCode());
            }

            SetAccountId(userID);
        }

        public new string GetAccountId()
        {
            return _accessToken;
        }

        public new void SetCheckCode(string value)
        {
            _accessToken = value;
        }

        public new long GetCredential()
        {
            return _userID;
        }

        public new void SetAccountId(long value)
        {
            _userID = value;
        }
    }
}
