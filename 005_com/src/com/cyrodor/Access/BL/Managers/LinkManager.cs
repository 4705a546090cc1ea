namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The deep link the app was last opened from: its host, demo flag, data and kind, and the data
    /// of the last link that was processed.
    /// </summary>
    public class LinkManager
    {
        static readonly LinkManager instance = new LinkManager();

        public static LinkManager GetInstance()
        {
            return instance;
        }

        public string OpenFromUrlHost { get; set; }

        public bool OpenFromUrlDemoMode { get; set; }

        public string OpenFromUrlData { get; set; }

        public LinkType OpenFromUrlType { get; set; }

        public string LastDeepLinkData { get; set; }

        /// <summary>
        /// Whether a link with data is waiting to be processed.
        /// </summary>
        public bool ExistedLinkData()
        {
            return !string.IsNullOrEmpty(OpenFromUrlData);
        }

        public void ResetOpenUrlData()
        {
            OpenFromUrlHost = null;
            OpenFromUrlDemoMode = false;
            OpenFromUrlData = null;
            OpenFromUrlType = LinkType.None;
        }
    }
}
