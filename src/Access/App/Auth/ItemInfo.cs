namespace App.Auth
{
    /// <summary>
    /// One request's credentials. For the app API, Description holds the token header value and
    /// Title the signed auth header value. For the resource API, the method and URL it was made
    /// for, and the key and hash the token request returned.
    /// </summary>
    public class ItemInfo
    {
        private string iMethod;
        private string iUrl;
        private string iKey;
        private string iHash;
        private int iLength;
        private string iSalt;

        public string Title { get; set; }

        public string Description { get; set; }

        public ItemInfo()
        {
        }

        public ItemInfo(string method, string url)
        {
            iMethod = method;
            iUrl = url;
        }

        public string Method()
        {
            return iMethod;
        }

        public string Url()
        {
            return iUrl;
        }

        public void SetHash(string key, string hash, int length, string salt)
        {
            iKey = key;
            iHash = hash;
            iLength = length;
            iSalt = salt;
        }

        /// <summary>
        /// The authorization value: the hash the token request returned, null before SetHash.
        /// </summary>
        public string Get()
        {
            return iHash;
        }

        public string TokenKey()
        {
            return iKey;
        }
    }
}
