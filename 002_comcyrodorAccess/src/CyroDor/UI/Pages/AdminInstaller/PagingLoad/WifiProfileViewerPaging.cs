using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad
{
    public class WifiProfileViewerPaging : GenericObjectViewerPaging
    {
        private readonly string TAG;
        private readonly CoreUtils.SensorSyncService _sensorService;

        /// <summary>
        /// Returns the Wi-Fi profiles for the sensor whose serial number the sync service holds for
        /// factory reset.
        /// </summary>
        public async Task<IList<WifiProfileModel>> getWifiProfile()
        {
            var wifiProfiles = await DependencyService.Get<ISensorManager>().getCyroDorWifiProfile(_sensorService.SerNoForFactoryReset);
            return wifiProfiles;
        }
    }
}
