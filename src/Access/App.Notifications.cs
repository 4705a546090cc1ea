using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Push notifications, as the obfuscated twin of the App handles them (A/dc.Foreground.cs,
    /// HandleNotificationAsync): the head's Firebase service, and a tapped notification the main
    /// activity is opened with, hand a remote message to NotificationManager, which hands it here
    /// (the App registers it when it is created); its type picks the handler of AccountLoader.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Async void: exceptions from the handlers are not returned to the caller. Unknown
        /// notification types are ignored; the types are hidden strings (da.blt).
        /// </summary>
        private async void HandleNotificationAsync(string notificationType, IDictionary<string, string> data)
        {
            global::App.Security.AccountLoader handler = new global::App.Security.AccountLoader();
            if (string.Equals(notificationType, da.blt.BW()))
            {
                await handler.HandleBuildingAccessAsync(new BuildingAccessNotification(global::A.J.A(data)));
            }
            else if (string.Equals(notificationType, da.blt.Bw()))
            {
                // The twin passes its own action here, which no file holds; the link's invitation
                // (ProcessDeepLinkData) passes none either.
                await handler.HandleInvitationAsync(new InvitationNotification(global::A.J.A(data)), null);
            }
            // The twin's third type (a DeviceNotification) goes to a handler that AccountLoader
            // does not hold, so it is left out.
        }
    }
}
