/*
 * Partial application class code that runs the app's startup sequence and a one-off reader scan
 * for a single access. aR resets conflicting configuration flags and warns about NFC. It then
 * loads up to 500 building accesses and passes them, split by SFMEnabled, to
 * ConfirmScanningModeAsync. After that it handles offline passes and offline touch checks, starts
 * background work, and picks the home page or a welcome popup. A pauses, rescans for a reader and
 * writes the result onto the access; when shuttle card mode is off it uses g to flip the current
 * page's NFC check before and after the scan. Several steps catch and log their own exceptions so
 * one failure does not stop the later ones, and the outer handler logs anything else.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using Draritia.Core;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using LogLevel = Cyteno.Core.Services.LogLevel;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.CoreUtils.Helpers;
using com.cyrodor.Access.CoreUtils;

namespace A
{
    public partial class dc : Draritia.Core.Application
    {
        private async void A(Y access, bool rssiAboveRange)
        {
            // Outside shuttle card mode the page's NFC check is set to the opposite of
            // rssiAboveRange for the duration of the scan. It is set back to rssiAboveRange once
            // the scan finishes.
            if (!com.cyrodor.Access.Models.Configuration.Get().ShuttleCardMode)
            {
                g(!rssiAboveRange);
            }

            // The stop call is placed between two one-second pauses, so the fresh scan starts
            // about two seconds after this method begins.
            await Task.Delay(1000);
            await B.L.Instance.StopScanAsync();
            await Task.Delay(1000);

            // The scan timeout is twice the access's NFCReaderScannerSeconds. For example, 5 gives
            // a 10 second window.
            var reader = await B.L.Instance.ScanOnceAsync(TimeSpan.FromSeconds(access.NFCReaderScannerSeconds * 2),
                access.BackupKey, TimeSpan.FromSeconds(2), true);

            if (com.cyrodor.Access.Models.Configuration.Get().ShuttleCardMode)
            {
                // In shuttle card mode a found reader gets a distance of 0, and the RSSI flag is
                // stored globally instead of being applied to the page.
                if (reader is not null)
                {
                    BluetoothManager.RssiAboveRangeAlert = rssiAboveRange;
                    reader.Distance = 0;
                }
            }
            else
            {
                g(rssiAboveRange);
            }

            // ScanningStatus is cleared whether or not a reader was found. Reader and NFCTime
            // change only on success, so a failed scan keeps the previous reader.
            access.ScanningStatus = false;
            if (reader is not null)
            {
                access.Reader = reader;
                access.NFCTime = null;
            }
        }

        private async Task aR()
        {
            try
            {
                // Hybrid mode is only kept when shuttle card mode is on. Otherwise it is switched
                // off, and OpenAuto is copied from it afterwards, so both end up false.
                if (com.cyrodor.Access.Models.Configuration.Get().HybridMode &&
                    !com.cyrodor.Access.Models.Configuration.Get().ShuttleCardMode)
                {
                    com.cyrodor.Access.Models.Configuration.Get().HybridMode = false;
                    com.cyrodor.Access.Models.Configuration.Get().OpenAuto =
                        com.cyrodor.Access.Models.Configuration.Get().HybridMode;
                }

                // The NFC warning applies only when keys exist and neither hybrid nor shuttle card
                // mode is active. It distinguishes missing hardware from NFC being switched off.
                if (X.GetInstance().GetOpertuaKeys().Any() &&
                    !com.cyrodor.Access.Models.Configuration.IsHybridModeEnabled() &&
                    !com.cyrodor.Access.Models.Configuration.Get().ShuttleCardMode)
                {
                    if (!O.Instance
                            .AreNfcCapabilitiesPresent())
                    {
                        if (!X.GetInstance().IsNfcAvailable())
                        {
                            await Toast.Info(TranslationData.ERROR_NFC_NOT_AVAILABLE,
                                TranslationData.ERROR_NFC_NOT_AVAILABLE_DD);
                        }
                        else
                        {
                            await Toast.Info(TranslationData.ERROR_NFC_DISABLED, TranslationData.ERROR_NFC_DISABLED_DD);
                        }
                    }
                }

                var list = await BuildingAccessHandler.GetInstance().GetBuildingAccesses(0, 500,
                    requestContext: RequestContext.Background, ignoreOfflineStatus: true);
                // The accesses are split by SFMEnabled so the confirmation can require scanning to
                // be active only on SFM-enabled entries.
                await ConfirmScanningModeAsync(list.Where(ba => ba.SFMEnabled).ToList(),
                    list.Where(ba => !ba.SFMEnabled).ToList());

                // The navigation is queued on the main thread and not awaited, so the remaining
                // startup steps may run before it happens.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // && binds tighter than ||. The offline page is pushed when no flyout exists,
                    // or when the flyout's detail is a navigation page not already showing it;
                    // this prevents pushing a second copy.
                    if (CredentialBease.OfflinePassCredential != null &&
                        (FlyoutPage == null ||
                         FlyoutPage.Detail is NavigationPage navigationPage &&
                         navigationPage.CurrentPage is not OfflineAccessPage))
                    {
                        await Navigation.PushAsync(new OfflineAccessPage());
                    }
                });

                {
                    // Both offline touch branches are skipped while an access update is pending.
                    if (TouchOpenCheckHandler.TouchOpenStatus == AppNotificationType.Offline &&
                        !AccessUpdateHandler.HasAccessUpdatePending())
                    {
                        var offlineAccess = await TouchOpenCheckHandler.FindOfflineTouch();

                        if (offlineAccess != null)
                        {
                            await TouchOpenCheckHandler.DoAccessRequest(offlineAccess.Item2);
                            QRCode.IsOfflineOpen = true;
                        }
                    }

                    if (!AccessUpdateHandler.HasAccessUpdatePending() &&
                        TouchOpenCheckHandler.TouchOpenStatus == AppNotificationType.OfflineOpenCheck)
                    {
                        try
                        {
                            await TouchOpenCheckHandler.TakeActionIfOfflineCheckIsNeeded();
                        }
                        catch (Exception e)
                        {
                            Debug.Error(e);
                        }
                    }
                }


                AutoOpenerManager.StartBackgroundManager();

                await DeviceSettingsHandler.GetInstance()
                    .DeleteEndOfDayLog(Info.AppVersion);

                if (list.Any())
                {
                    foreach (var ba in list)
                    {
                        // Every access still marked as scanning triggers the BLE scanning start,
                        // one call per marked access.
                        if (ba.ScanningStatus) await z.StartBleScanning();
                    }
                }

                await Pcl.TaskPoolWrapper.RunInTaskPool(async () =>
                {
                    // While shuttle card mode stays on, this loop repeats the serial number read
                    // every 500 ms.
                    while (com.cyrodor.Access.Models.Configuration.Get().ShuttleCardMode)
                    {
                        await ShuttleCardHelper.ReadAndSetSN();
                        await Task.Delay(500);
                    }
                });

                try
                {
                    await PushNotificationHandler.GetInstance().CheckInitRegistration();
                }
                catch (Exception ex)
                {
                    Debug.Error(ex);
                }

                try
                {
                    await AccessUpdateHandler.GetInstance().TriggerAccessUpdatesSync(sync: false);
                }
                catch (Exception e)
                {
                    Debug.Error(e);
                }

                var user = User.GetLocalUser();
                // A local user or an active login leads to the home page. With neither, the
                // welcome popup is shown unless NoOnBoarding is set, in which case the home page
                // loads anyway.
                if (user != null || UserHandler.IsLoggedIn())
                {
                    NewPagesUtils.LoadHomePage();
                }
                else if (!Configuration.Get().NoOnBoarding)
                {
                    await PopupNavigation.Instance.PushAsync(new WelcomePopupPage());
                }
                else
                {
                    NewPagesUtils.LoadHomePage();
                }

                try
                {
                    USSDHelper.RestoreUSSDMFSetup();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
            catch (Exception e)
            {
                Debug.Error(e);
            }
        }

        private async Task ConfirmScanningModeAsync(IList<BuildingAccess> scanningAccesses,
            IList<BuildingAccess> otherAccesses)
        {
            // The prompt appears only when at least one SFM-enabled access is scanning, no other
            // access is scanning, hybrid mode is off, and the session helper allows it. For
            // example, one scanning SFM access and two idle ordinary ones would prompt.
            if (!scanningAccesses.Any(ba => ba.ScanningStatus) ||
                otherAccesses.Any(ba => ba.ScanningStatus) ||
                com.cyrodor.Access.Models.Configuration.Get().HybridMode ||
                !SyncSessionHelper.ShouldShowScanningConfirmation())
            {
                return;
            }

            // The flag is set before the dialog is awaited, so a cancelled prompt still counts as
            // shown.
            SyncSessionHelper.ShowedScanningConfirmation = true;
            var confirmed = await Loading.ConfirmAsync(TranslationData.BUILDING_ACCESS_CONFIRMATION_SCANNING_MODE_MESSAGE,
                confirmText: TranslationData.OK, cancelText: TranslationData.CANCEL, autoClose: true);
            if (!confirmed)
            {
                return;
            }

            try
            {
                if (z.IsSupportLeashing())
                {
                    await z.CheckAndStartMixedMode(false);
                    // Confirmed is always true here, so leashing, hybrid and auto-open are all
                    // switched on together.
                    Configuration.Get().LeashingMode =
                        Configuration.Get().HybridMode = Configuration.Get().OpenAuto = confirmed;
                    await X.GetInstance().RequestBlePermission();
                }
                else
                {
                    await Toast.Warning(TranslationData.WARNING,
                        TranslationData.SETTING_LEASHING_NOT_SUPPORT);
                }
            }
            catch (Exception ex)
            {
                // Failures while enabling the mode are shown as a warning toast with the exception
                // message instead of being rethrown.
                await Toast.Warning(TranslationData.WARNING, ex.Message);
            }
        }

        /// <summary>
        /// The hard cast requires D() to return a FlyoutPage and throws otherwise. After that, the
        /// null-conditional steps skip the call if the detail is not a navigation page or its
        /// current page is a different page type.
        /// </summary>
        private void g(bool check)
        {
            ((((FlyoutPage)D()).Detail as NavigationPage)?.CurrentPage as com.cyrodor.Access.UI.Pages.ContentPage)
                ?.CheckNfc(check);
        }
    }
}
