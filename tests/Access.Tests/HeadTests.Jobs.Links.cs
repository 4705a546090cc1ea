using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using com.cyrodor.Access.Droid;
using com.cyrodor.Access.Droid.Services;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The jobs the phone's events start in the running app: a link the app is opened with (23) and
    /// a push message (75), each through the application and main activity as Android starts them.
    /// </summary>
    [Collection("Forms")]
    public class HeadJobsLinksTests
    {
        /// <summary>Keeps the errors the app reports.</summary>
        private sealed class ErrorRecorder : AccessUtilities.IExceptionListener
        {
            public readonly List<Exception> Errors = new List<Exception>();

            public Task<bool> ExceptionHandled(Exception error, bool showUI = false)
            {
                lock (Errors)
                    Errors.Add(error);
                return Task.FromResult(true);
            }
        }

        /// <summary>
        /// The application and its main activity started, on a device whose leashing probe result is
        /// stored and whose screen has its size (README).
        /// </summary>
        private static void start()
        {
            ConfigurationTests.StoreLeashingProbe();
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Xamarin.Forms.Size(400, 800));
            var application = new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            application.StartActivity(new Intent(application, typeof(MainActivity)));
        }

        /// <summary>A link the user opens: a view intent for the main activity, which gets it as a new intent while on top (as host/ sends it).</summary>
        private static void open(string url)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)).SetClass(Android.App.Application.Context, typeof(MainActivity));
            intent.AddFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.SingleTop);
            Android.App.Application.Context.StartActivity(intent);
        }

        /// <summary>A Firebase message: the app's messaging service is started with its data (as host/ sends it).</summary>
        private static void push(IDictionary<string, string> data)
        {
            var intent = new Intent(Android.App.Application.Context, typeof(AppFirebaseMessagingService)).SetAction("com.google.firebase.MESSAGING_EVENT");
            foreach (var pair in data)
                intent.PutExtra(pair.Key, pair.Value);
            Android.App.Application.Context.StartService(intent);
        }

        [Fact]
        public async Task A_reset_link_is_processed_once_the_app_is_opened_with_it_and_its_sign_in_stops_at_the_hidden_server_address()
        {
            start();
            var previous = App.Access.ListenerRegistry.GetListener();
            var errors = new ErrorRecorder();
            App.Access.ListenerRegistry.SetListener(errors);
            try
            {
                var data = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("{\"ACCEPTED_PRIVACY_POLICY\":true}"));

                open("cyrodoraccess://open?changePass=" + data);

                for (int i = 0; i < 100 && errors.Errors.Count == 0; i++)
                    await Task.Delay(50);
                // The link's raw data is kept as the last one processed, and the account it holds
                // is handed to the server clients, whose address template is a hidden string.
                Assert.True(Platform.ManagerRegistry.Authentication.IsDeepLinkProcessing());
                lock (errors.Errors)
                    Assert.Contains(errors.Errors, e => e is TypeInitializationException t && t.TypeName == "App.Auth.ApiClientBase");
            }
            finally
            {
                App.Access.ListenerRegistry.SetListener(previous);
            }
        }

        [Fact]
        public async Task A_push_goes_to_the_app_whose_notification_types_are_hidden_so_no_handler_runs()
        {
            var received = new List<string>();
            Platform.NotificationManager.UpdateRemoteNotificationReceived((type, data, clicked) => received.Add(type));
            start();

            push(new Dictionary<string, string> { { "TARGET_TYPE", "INVITATION" }, { "COMPANY_KEY", "1" }, { "gcm.notification.body", "body" } });
            await Task.Delay(500);

            // The app took the messages when it was created; its handler matches the type with
            // none of its hidden types, so no invitation popup is shown.
            Assert.Empty(received);
            Assert.Empty(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public async Task A_push_without_a_notification_part_is_handed_on_and_one_without_a_target_type_is_ignored()
        {
            start();
            var received = new List<IDictionary<string, string>>();
            Platform.NotificationManager.UpdateRemoteNotificationReceived((type, data, clicked) => received.Add(data));

            push(new Dictionary<string, string> { { "COMPANY_KEY", "1" } });
            push(new Dictionary<string, string> { { "TARGET_TYPE", "INVITATION" }, { "COMPANY_KEY", "1" } });
            await Task.Delay(500);

            var data = Assert.Single(received);
            Assert.Equal("1", data["COMPANY_KEY"]);
            Assert.False(data.ContainsKey("BODY"));
        }
    }
}
