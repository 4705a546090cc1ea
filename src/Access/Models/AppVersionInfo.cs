namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// An app version as a portal lists it (PortalSettings.LatestAppVersion).
    /// </summary>
    public class AppVersionInfo
    {
        public string AppName { get; set; }
        public string Version { get; set; }
        public string Variant { get; set; }
        public string Checksum { get; set; }
    }
}
