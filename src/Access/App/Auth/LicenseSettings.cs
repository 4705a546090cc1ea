/*
 * Holds one account and user's license settings as plain get/set properties with no checks or side
 * effects. The IDs start at -1, the flags at false and the strings at null until a caller sets
 * them.
 */
namespace App.Auth
{
    public class LicenseSettings
    {
        /// <summary>
        /// Starting at -1 rather than 0 lets an unset ID be told apart from a real ID of 0, unless
        /// -1 is set explicitly.
        /// </summary>
        private long accountId = -1L;

        private long userId = -1L;

        private bool isEnabled;

        private string productName;

        private bool isTrial;

        private string version;

        private string notes;

        public long AccountId
        {
            get { return accountId; }
            set { accountId = value; }
        }

        public long UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public bool IsTrial
        {
            get { return isTrial; }
            set { isTrial = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }
    }
}
