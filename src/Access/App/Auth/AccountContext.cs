/*
 * Holds an account ID, a credential and a check code for one account. The three-argument
 * constructor fills them through Init, while the empty constructor leaves them at 0 and null for a
 * subclass to set.
 */
using com.cyrodor.Access.Models;

namespace App.Auth
{
    public class AccountContext
    {
        private long _accountID;
        private Credential _credential;
        private string _enableCode;

        public AccountContext()
        {
        }

        public AccountContext(long accountID, Credential credential, string checkCode)
        {
            Init(accountID, credential, checkCode);
        }

        public long GetAccountId()
        {
            return _accountID;
        }

        protected void SetAccountId(long value)
        {
            _accountID = value;
        }

        public Credential GetCredential()
        {
            return _credential;
        }

        protected void SetCredential(Credential value)
        {
            _credential = value;
        }

        public string GetCheckCode()
        {
            return _enableCode;
        }

        public void SetCheckCode(string value)
        {
            _enableCode = value;
        }

        /// <summary>
        /// Init calls the setters declared on this class, so a subclass that hides them with new
        /// methods does not change which fields are filled here.
        /// </summary>
        private void Init(long accountID, Credential credential, string checkCode)
        {
            SetAccountId(accountID);
            SetCredential(credential);
            SetCheckCode(checkCode);
        }
    }
}
