using System;
using System.Linq;
using System.Threading.Tasks;
using Access.Sdk;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using Cyteno.Core.Services;
using Cyteno.Core.Support;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The Wi-Fi networks the reader in use sees (used by WifiSection's SSID list). The scan hands on
    /// to the reader service (IReaderService.getWifiSSID).
    /// </summary>
    public class ListWifiManager
    {
        private const string TAG = nameof(ListWifiManager);

        public static ListWifiManager Current { get; } = new ListWifiManager();

        /// <summary>
        /// Whether a list of access points is already held, so that no scan is asked of the reader.
        /// </summary>
        public bool IsDefaultAPLoaded { get; set; }

        /// <summary>
        /// Asks the reader of the session (SessionState.UsingReader) for the networks it sees.
        /// EXECUTED with the list when the reader service answered, FAILED otherwise.
        /// </summary>
        public async Task<OperationResult<WifiAccessPoint[]>> GetWifiList()
        {
            var result = new OperationResult<WifiAccessPoint[]> { Flag = OperationResult.Values.FAILED };
            try
            {
                var reader = AccessUtilities.SessionState.GetInstance().UsingReader;
                var ssids = await ServiceLocator.get<IReaderService>().getWifiSSID(reader, reader?.SessionID ?? 0UL, true);
                result.Response = ssids?.Select(s => new WifiAccessPoint { Ssid = s.Ssid, Rssi = s.Rssi }).ToArray();
                result.Flag = OperationResult.Values.EXECUTED;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "GetWifiList", e);
            }
            return result;
        }
    }

    /// <summary>
    /// A network of the scan: its name, signal strength (dBm), security and band (-1 both bands,
    /// 0 not reported).
    /// </summary>
    public class WifiAccessPoint
    {
        public string Ssid { get; set; }
        public int Rssi { get; set; }
        public WifiAuthenMode AuthenMode { get; set; }
        public int Band { get; set; }
    }
}
