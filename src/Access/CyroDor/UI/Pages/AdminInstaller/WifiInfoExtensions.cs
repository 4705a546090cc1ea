using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public static class WifiInfoExtensions
    {
        /// <summary>
        /// The V2 Wi-Fi information of a reader's Wi-Fi read (Reader.WifiInfoData already holds it
        /// in its V2 form).
        /// </summary>
        public static WifiInfoV2 getWifiInfoV2(this WifiInfoV2 wifiInfo)
        {
            return wifiInfo;
        }
    }
}
