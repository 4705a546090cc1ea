using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using TR = com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The part of the Wi-Fi section that fills it from its reader (used by WifiSection.xaml.cs,
    /// which calls refreshData when IReader changes and refreshSSIDValues when the manual
    /// configuration is shown).
    /// </summary>
    public partial class WifiSection
    {
        /// <summary>
        /// Shows the reader's Wi-Fi configuration. The values are written to the backing fields, so
        /// that showing them neither writes them back to the reader nor marks the configuration as
        /// changed.
        /// </summary>
        private void refreshData()
        {
            IsShowSection = IReader != null && IReader.IsSupportWifi();
            if (IReader == null) return;

            needInitSsidList = true;
            hasWifiConfigChanged = false;
            IsWifiTypeEnable = true;
            PasswordCellTitle = TR.TranslationData.SENSOR_WIFI_PASSWORD;
            RootCertTitle = TR.TranslationData.SENSOR_ROOT_CERT_FILE;
            P12CertTitle = TR.TranslationData.SENSOR_CLIENT_P12_FILE;
            WifiEnterpriseModeValues = new List<PickerValue>
            {
                new PickerValue((long)WifiSetting.Wpa2EnterpriseMode.EapTls, TR.TranslationData.ENTERPRISE_WIFI_MODE_EAP_TLS),
                new PickerValue((long)WifiSetting.Wpa2EnterpriseMode.Automatic, TR.TranslationData.ENTERPRISE_WIFI_MODE_AUTOMATIC),
            };

            wifiName = IReader.WifiName;
            wifiPass = IReader.WifiPassword;
            wifiEnterpriseUsername = IReader.EnterpriseWifiUserName;
            wifiEnterprisepassword = IReader.EnterpriseWifiPassword;
            sensorP12Pass = IReader.WifiClientP12Password;
            isTlsMutualAuthentication = IReader.WifiRootCert != null && IReader.WifiRootCert.Length > 0;
            wifiTypeSelected = WifiTypeValues.FirstOrDefault(v => v.Value == IReader.WifiType);
            wifiBandSelected = WifiBandValues.FirstOrDefault(v => v.Value == (long)IReader.WifiPreferBand);
            wifiEnterpriseModeSelected = WifiEnterpriseModeValues.FirstOrDefault(v => v.Value == IReader.EnterpriseWifiMode);
            wifiProfileValues = IReader.WifiProfiles?.Select(p => new PickerValue(p.WifiProfileKey, p.WifiProfileName)).ToList() ?? new List<PickerValue>();
            wifiProfileSelected = wifiProfileValues.FirstOrDefault(v => v.Value == IReader.WifiProfileID);
            foreach (var name in new[] { nameof(WifiName), nameof(WifiPass), nameof(WifiEnterpriseUsername), nameof(WifiEnterprisepassword),
                nameof(SensorP12Pass), nameof(IsTlsMutualAuthentication), nameof(WifiTypeSelected), nameof(WifiBandSelected),
                nameof(WifiEnterpriseModeSelected), nameof(WifiProfileValues), nameof(WifiProfileSelected) })
            {
                OnPropertyChanged(name);
            }

            isEnableWifi = IReader.EnableWifiConfig;
            OnPropertyChanged(nameof(IsEnableWifi));
            IsShowWifiProfile = isEnableWifi && IReader.IsSupportWifiProfile();
            // Sets IsShowWifiConfig, which refreshes the SSID list and the security flags.
            IsWifiProfileSelected = IReader.IsConfigWithWifiProfile();
            IsWifiEnterpriseAutomatic = IsEnterprise && IReader.EnterpriseWifiMode == (int)WifiSetting.Wpa2EnterpriseMode.Automatic;
        }

        /// <summary>
        /// Until the reader's scan has given networks, the SSID list holds the reader's own network
        /// (when it has one) and the "new network" entry, which stays last; the reader's network is
        /// selected.
        /// </summary>
        private void refreshSSIDValues()
        {
            if (WifiSSIDValues == null || WifiSSIDValues.Count == 0)
            {
                var wifiList = new List<ItemData>();
                if (!string.IsNullOrEmpty(IReader.WifiName))
                {
                    wifiList.Add(new ItemData(IReader.WifiName));
                }
                wifiList.Add(new ItemData(TR.TranslationData.NEW_WIFI_NETWORK));
                WifiSSIDValues = wifiList;
            }

            wifiSSIDSelected = WifiSSIDValues.LastOrDefault(w => w.Text == IReader.WifiName) ?? WifiSSIDValues[WifiSSIDValues.Count - 1];
            OnPropertyChanged(nameof(WifiSSIDSelected));
            IsSelectedSSID = WifiSSIDSelected != null &&
                             !WifiSSIDSelected.Text.Equals(TR.TranslationData.NEW_WIFI_NETWORK) &&
                             !string.IsNullOrEmpty(IReader.WifiName);
        }
    }
}
