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

        // The paging of WifiSection's Wi-Fi profile picker. The picker asks for pages by
        // ViewPagingRequestEvent; they are handed on as a request with the offset (0: load anew)
        // and the session, and each page the Wi-Fi section's SensorService gives is counted.

        /// <summary>
        /// Whether a picker value is the reader's current profile.
        /// </summary>
        public System.Func<com.cyrodor.Access.Utils.PickerValue, bool> IsSelectedItem { get; }

        public new System.EventHandler<WifiProfilePagingRequestEvent> onPagingRequestEvent;

        public WifiProfileViewerPaging(Server.Services.SensorService sensorService, System.Func<com.cyrodor.Access.Utils.PickerValue, bool> isSelectedItem, ulong sessionId)
        {
            IsSelectedItem = isSelectedItem;
            sensorService.onWifiProfilesPaged += page =>
            {
                doCountItemsFetched(page.WifiProfiles);
                if (page.WifiProfiles != null && page.WifiProfiles.Count > 0)
                {
                    LastWifiProfileID = page.WifiProfiles[page.WifiProfiles.Count - 1].WifiProfileKey;
                }
            };
            base.onPagingRequestEvent += (sender, arg) =>
            {
                if (arg == ViewPagingRequestEvent.Refresh)
                {
                    clearCountItemsFetched();
                    LastWifiProfileID = 0;
                    Total = 0;
                    Response = null;
                }
                onPagingRequestEvent?.Invoke(sender, new WifiProfilePagingRequestEvent(getItemCountFetched().Item1, sessionId));
            };
        }
    }

    /// <summary>
    /// A page request of the Wi-Fi profile picker: the offset of the page and the reader session.
    /// </summary>
    public class WifiProfilePagingRequestEvent : System.EventArgs
    {
        public class PagingRequest
        {
            public int Offset { get; set; }
            public ulong SessionId { get; set; }
        }

        public PagingRequest Request { get; }

        public WifiProfilePagingRequestEvent(int offset, ulong sessionId)
        {
            Request = new PagingRequest { Offset = offset, SessionId = sessionId };
        }
    }
}
