using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The local reader store as the reader pages use it.
    /// </summary>
    public static class DatabaseUtil
    {
        /// <summary>
        /// Writes the reader's changes over its stored copy (ReaderManager.UpdateDBReader).
        /// </summary>
        public static Task updateReader(Reader reader)
        {
            return global::Platform.ManagerRegistry.Readers.UpdateDBReader(reader);
        }
    }

    /// <summary>
    /// The key codes a reader's identifierProgramKeyCode records: which keys it holds.
    /// </summary>
    public static class Constant
    {
        public const string FACTORY_KEY_CODE = "FACTORY_KEY";
        public const string TRANSPORT_KEY_CODE = "TRANSPORT_KEY";
    }

    /// <summary>
    /// Opens the configuration of a reader once its keys were programmed or it was reset.
    /// </summary>
    public static class ReaduploadHelper
    {
        /// <summary>
        /// Runs the reader's configuration from the app's current page (AdminInstallerPage.ConfigReader).
        /// </summary>
        public static Task OpenWithConfigSensor(Reader reader)
        {
            var navigation = Xamarin.Forms.Application.Current?.MainPage?.Navigation;
            return AdminInstallerPage.ConfigReader(reader, navigation);
        }
    }
}
