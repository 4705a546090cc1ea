namespace Common
{
    /// <summary>
    /// The app's global data (used by CredentialPage.getSamlAccount): the id the
    /// app's requests carry.
    /// </summary>
    public class Globals
    {
        public static Globals Current { get; } = new Globals();

        public LocalData LocalData { get; } = new LocalData();
    }

    public class LocalData
    {
        // The app's package name.
        public string RequestAppId => Xamarin.Essentials.AppInfo.PackageName;
    }
}
