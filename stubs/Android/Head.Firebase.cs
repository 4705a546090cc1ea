// Stand-in for Firebase Cloud Messaging (Xamarin.Firebase.Messaging) and the Play services task it
// answers with (Android.Gms.Tasks, Android.Gms.Extensions), as the app head calls them. Google
// Play services are not on this machine: no token is issued and topics cannot be joined, so each
// task fails as it does on a device without them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Android.Gms.Tasks
{
    /// <summary>A finished Play services task: its result, or the exception it failed with.</summary>
    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result) { Result = result; IsSuccessful = true; }

        internal Task(Java.Lang.Exception exception) { Exception = exception; }

        public bool IsComplete => true;
        public bool IsSuccessful { get; }
        public Java.Lang.Object Result { get; }
        public Java.Lang.Exception Exception { get; }
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static System.Threading.Tasks.Task<Java.Lang.Object> AsAsync(this Android.Gms.Tasks.Task task) =>
            task.IsSuccessful ? System.Threading.Tasks.Task.FromResult(task.Result) : System.Threading.Tasks.Task.FromException<Java.Lang.Object>(task.Exception);

        public static System.Threading.Tasks.Task<Java.Lang.Object> AwaitAsync(this Android.Gms.Tasks.Task task) => task.AsAsync();

        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task) => task.AsAsync().GetAwaiter();
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public bool AutoInitEnabled { get; set; }

        static Android.Gms.Tasks.Task unavailable() => new Android.Gms.Tasks.Task(new Java.IO.IOException("SERVICE_NOT_AVAILABLE"));

        public Android.Gms.Tasks.Task GetToken() => unavailable();

        public Android.Gms.Tasks.Task DeleteToken() => unavailable();

        public Android.Gms.Tasks.Task SubscribeToTopic(string topic) => unavailable();

        public Android.Gms.Tasks.Task UnsubscribeFromTopic(string topic) => unavailable();
    }

    /// <summary>A message Firebase delivers: its data and notification part.</summary>
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data, Notification notification = null)
        {
            Data = data ?? new Dictionary<string, string>();
            this.notification = notification;
        }

        readonly Notification notification;

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => notification;

        public class Notification : Java.Lang.Object
        {
            public Notification(string title, string body) { Title = title; Body = body; }
            public string Title { get; }
            public string Body { get; }
        }
    }

    /// <summary>The service Firebase hands messages and new tokens to.</summary>
    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }

        public virtual void OnNewToken(string token) { }

        /// <summary>A message Firebase starts the service with: its extras are the data, gcm.notification.* the notification part.</summary>
        public override Android.App.StartCommandResult OnStartCommand(Android.Content.Intent intent, Android.App.StartCommandFlags flags, int startId)
        {
            if (intent?.Action == "com.google.firebase.MESSAGING_EVENT")
            {
                var data = new Dictionary<string, string>();
                foreach (var key in intent.Extras?.KeySet() ?? new List<string>())
                    if (!key.StartsWith("gcm.notification.")) data[key] = intent.Extras.GetString(key);
                var title = intent.Extras?.GetString("gcm.notification.title");
                var body = intent.Extras?.GetString("gcm.notification.body");
                OnMessageReceived(new RemoteMessage(data, title == null && body == null ? null : new RemoteMessage.Notification(title, body)));
            }
            return Android.App.StartCommandResult.NotSticky;
        }

        public override Android.OS.IBinder OnBind(Android.Content.Intent intent) => null;
    }
}
