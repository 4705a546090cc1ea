using System.Threading;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;
using ICSharpCode.SharpZipLib.Zip;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class FirmwarePage
    {
        private static readonly string TAG = typeof(FirmwarePage).FullName;

        // The secure BLE service of the reader (set by the static constructor).
        private static BLEParams BLESecureParams;

        // The application entries of a firmware package's manifest, in the order they are looked
        // for (the keys App.Devices.Manifest reads: application, then STM application).
        private static readonly string[] applicationType = { global::Resources.StringTable.GetString45(), global::Resources.StringTable.GetString124() };

        private ICommand doLoadMoreCommand;
        private ICommand doRefreshCommand;
        private FirmwarePageViewModel viewModel;
        // The running upload: its cancel source and token.
        private CancellationTokenSource cts;
        private CancellationToken cancellationToken;
        // How many upload progress reports came in (the first one starts the BLE event tracking).
        private int updateIdx;
        // The firmware package being sent: the downloaded file and its archive.
        private MediaFile file;
        private ZipFile zFile;
        // The firmware store handed to the DFU initiator.
        private object repo;
    }
}
