/*
 * Async helpers for the partial application class when it comes to the foreground. They poll the
 * BLE adapter with retries, start and await a task kept in a field, and show the secure screen
 * unless a passcode popup is already on top. They also route notification payloads to typed
 * notification objects and run a one-shot pending action kept in bmp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages.Passcode;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Xamarin.Forms;

namespace A
{
    public partial class dc : Draritia.Core.Application
    {
        /// <summary>
        /// Returns at once if isEnabled is already true; otherwise queries up to 20 times with 50
        /// ms pauses, about one second before returning false.
        /// </summary>
        private async Task<bool> WaitForBleAdapterAsync(bool isEnabled)
        {
            int attempt = 0;
            while (!isEnabled && attempt < 20)
            {
                attempt++;
                isEnabled = await ((IAuthV2Ble)global::a.D.get<IAuthV2Scanning>()).getBleAdapterStatus();
                // On success the loop exits before the delay and the formatted call.
                if (isEnabled)
                {
                    break;
                }

                await Task.Delay(50);
                B(string.Format(da.blt.BQ(), isEnabled, attempt));
            }

            return isEnabled;
        }

        private async Task RunStartupTaskAsync()
        {
            // The task is kept in bnf while it runs, not only awaited locally.
            bnf = aG();
            await bnf;
        }

        private async Task ShowSecureScreenAsync()
        {
            B(da.blt.Bt());
            af();
            bmx = false;
            try
            {
                Page currentPage = n()?.D()?.Detail?.Navigation?.NavigationStack?.LastOrDefault();
                // A passcode page on the detail navigation stack is cancelled with false before
                // the popup check.
                if (currentPage != null && currentPage is PasscodePage)
                {
                    ((PasscodePage)currentPage).cancelPasscode(false);
                }

                PopupPage currentPopup = PopupNavigation.Instance?.PopupStack?.LastOrDefault();
                if (currentPopup != null && currentPopup is PasscodePage)
                {
                    // Returning here skips SecureScreen and the call after the try block.
                    return;
                }

                B(da.blt.BU());
                global::a.l.SecureScreen();
                B(da.blt.Bu());
            }
            catch (Exception e)
            {
                // After handling, execution still reaches the closing call below.
                await global::B.f.GetListener().ExceptionHandled(e, false);
            }

            B(da.blt.BV());
        }

        /// <summary>
        /// Being async void, callers cannot await it or catch its exceptions; unmatched types do
        /// nothing.
        /// </summary>
        private async void HandleNotificationAsync(string notificationType, IDictionary<string, string> data)
        {
            f handler = new f();
            if (string.Equals(notificationType, da.blt.BW()))
            {
                await handler.A(new BuildingAccessNotification(global::A.J.A(data)));
            }
            else if (string.Equals(notificationType, da.blt.Bw()))
            {
                // Only the invitation handler also receives the result of i().
                await handler.A(new InvitationNotification(global::A.J.A(data)), i());
            }
            else if (string.Equals(notificationType, da.blt.BX()))
            {
                await handler.A(new DeviceNotification(global::A.J.A(data)));
            }
        }

        private async Task RunPendingForegroundActionAsync()
        {
            if (bmp != null)
            {
                await bmp();
                // Cleared only after the action completes, so a throwing action stays set.
                bmp = null;
            }
        }
    }
}
