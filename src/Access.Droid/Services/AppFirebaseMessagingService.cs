/*
 * Receives Firebase Cloud Messaging messages and forwards only those whose data carries a
 * non-empty TARGET_TYPE to the shared notification manager. Before forwarding, the notification
 * body is copied into the data under "BODY", and mapped control characters in every data value are
 * replaced with printable symbols. A refreshed registration token triggers registration for remote
 * notifications again.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Firebase.Messaging;

namespace com.cyrodor.Access.Droid.Services
{
    [Service(Exported = true), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class AppFirebaseMessagingService : FirebaseMessagingService
    {
        private const string TAG = "FirebaseMsgService";

        // Each key that occurs in a data value is replaced by its mapped string before the data is
        // passed on; the one entry turns the device control character U+0011 into a checked-box
        // symbol.
        private static readonly IDictionary<string, string> SpecialCharactersMapping = new Dictionary<string, string>
        {
            {"\u0011", "☑"}
        };

        public override void OnMessageReceived(RemoteMessage message)
        {
            // Messages whose data carries no TARGET_TYPE are ignored.
            message.Data.TryGetValue("TARGET_TYPE", out var type);
            if (!string.IsNullOrEmpty(type))
            {
                // GetNotification() is null for data-only messages. A "BODY" key already present
                // in the data is kept as it is.
                var notification = message.GetNotification();
                // "Body".ToUpperInvariant() yields "BODY", so this checks and writes the same
                // upper-case key that other data keys such as TARGET_TYPE use.
                if (notification?.Body != null && !message.Data.ContainsKey("Body".ToUpperInvariant()))
                {
                    message.Data.Add("Body".ToUpperInvariant(), notification.Body);
                }
                
                foreach (var key in message.Data.Keys)
                {
                    var value = message.Data[key];
                    // Each mapping is applied in turn to the value, so a value containing several
                    // mapped characters has all of them replaced.
                    foreach (var specialCharacter in SpecialCharactersMapping.Keys)
                    {
                        if (value.Contains(specialCharacter))
                        {
                            value = value.Replace(specialCharacter, SpecialCharactersMapping[specialCharacter]);
                        }
                    }

                    message.Data[key] = value;
                }

                // The handler receives the type and the same data dictionary that was modified in
                // place, including any added BODY entry.
                global::Platform.NotificationManager.OnRemoteNotificationReceived(type, message.Data);
            }
        }

        // The token in p0 is only handed to the base class; the registration helper is then asked
        // to register again.
        public override void OnNewToken(string p0)
        {
            base.OnNewToken(p0);
            NotificationDroid.DoRegisterRemoteNotification();
        }
    }
}
