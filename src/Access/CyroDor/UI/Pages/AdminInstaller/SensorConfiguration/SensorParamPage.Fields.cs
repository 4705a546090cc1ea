using System.Collections.Generic;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration
{
    /// <summary>
    /// The fields and helpers SensorParamPage reads and its other pieces do not declare.
    /// </summary>
    public partial class SensorParamPage
    {
        // The backing fields of the page's bindable flags and profile.
        private SensorProfile currentSensorProfile;
        private bool isShowProfile;
        private bool isNotUsingProfile;
        private bool isShowSWDK;
        private bool isShowMifare;
        private bool isShowBitTransformation;

        // Set by the constructor: Wi-Fi hidden by the caller; sections enabled unless the page is read-only.
        private bool forceIgnoreWifi;
        private bool isAllowToEdit;

        // The module outputs last reported by the HID R-module and inline sections (OnOutputChanged):
        // output 3 (OSDP) and output 10 (USB OSDP).
        private bool _showOsdp;
        private bool _existedUsbOsdp;

        // The SDK services as onInitPageData reads them (context._BLDevices.get(cardSystemId)): the
        // card-system service of Access.Sdk's ServiceLocator, which looks the stored card system up.
        private readonly SdkContext context = new SdkContext();

        private sealed class SdkContext
        {
            public ICardSystemService _BLDevices => ServiceLocator.get<ICardSystemService>();
        }

        /// <summary>
        /// Shows the SDK configurations of the chosen identity system in the SWDK section; the section is
        /// shown only when the system has any.
        /// </summary>
        private void UpdateSDKConfig(BuildingSystem identitySystem)
        {
            if (iSwdkSection == null)
            {
                return;
            }

            IsShowSWDK = iSwdkSection.Refresh(identitySystem).ConfigList.Count > 0;
        }

        /// <summary>
        /// The sensor profiles BaseParamsPage fetched go to the profile section's picker (its
        /// RefreshSensorProfile takes them as the base hands them on, as OnIdentitySystemDataChanged
        /// hands the identity systems to their section); choosing one there calls
        /// refreshSensorProfileUi through OnSensorProfileChanged.
        /// </summary>
        protected override Task OnSensorProfileDataChanged(IList<SensorProfile> sensorProfiles,
            SensorProfile currentSensorProfile, GenericObjectViewerPaging viewerPaging)
        {
            iSensorProfileSection?.RefreshSensorProfile(sensorProfiles ?? new List<SensorProfile>(),
                currentSensorProfile, viewerPaging);

            return Task.CompletedTask;
        }
    }
}
