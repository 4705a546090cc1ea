using System.Threading;
using Timer = System.Timers.Timer;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using Xamarin.Forms;
using ReaderModel = com.cyrodor.Access.Models.Reader;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class AdminInstallerPage
    {
        // The filter toggle's icons (open / closed).
        private const string FILTER_UP_ARROW = "ic_arrow_up.png";
        private const string FILTER_DOWN_ARROW = "ic_arrow_down.png";
        // How often the list of nearby readers is reloaded while the page is shown.
        private const double REFRESH_INTERVAL_MS = 1000;

        // When the last configuration started (ticks).
        private static long logTimer;

        private Rectangle configMenuBounds;
        private Rectangle updateMenuBounds;
        private Rectangle servicesMenuBound;
        private bool isShowUpdate;
        private bool isShowConfig;
        private bool isShowFilter;
        private ICommand onFilterShowTapped;
        private string filterIcon;
        private AdminInstallerViewModel viewModel;
        // Set while a reader's information page opened by a tap is being shown.
        private CancellationTokenSource showReaderInforCts;
        private bool isRuningInfo;
        private Timer refreshTimer;

        // Reloads the nearby readers (AdminInstallerViewModel.GetInstallingReaders) while it runs.
        private Timer iRefreshTimer
        {
            get
            {
                if (refreshTimer == null)
                {
                    refreshTimer = new Timer(REFRESH_INTERVAL_MS);
                    refreshTimer.Elapsed += (sender, e) => viewModel?.GetInstallingReaders();
                }
                return refreshTimer;
            }
        }

        // The reader's hardware information was read before and is still cached.
        private static bool isGetSensorInfoFromCaching(ReaderModel reader)
        {
            return sensorForFwUpdatingCaching.get(getHwCachingKey(reader)) != null;
        }
    }
}
