/*
 * Launch screen that opens the real main activity and then finishes. Below API 23 it waits one
 * second before doing so. From API 23 it asks for location and Bluetooth permissions, and opens
 * the main activity once any result arrives, whether granted or not. Opening first runs the cold
 * task that WaitForegroundService returns. A UI-thread continuation then starts the type that
 * TypeOfMainActivity names, passing on the launcher's extras.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Plugin.CurrentActivity;
using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.Droid
{
    public abstract class BaseLauncherActivity : Activity
    {
        /// <summary>
        /// All five permissions go out in one request. OnRequestPermissionsResult then checks each
        /// of them against the returned grant results.
        /// </summary>
        static readonly string[] iPermissionsRequire = new[]
        {
            Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation,
            Manifest.Permission.BluetoothAdvertise, Manifest.Permission.BluetoothConnect, Manifest.Permission.BluetoothScan
        };

        /// <summary>
        /// Ties the callback to the request made in StartMainFlow; results carrying any other
        /// request code are ignored.
        /// </summary>
        const int PERMISSION_CODE = 202;

        /// <summary>
        /// Finds the permission's index in the returned names and reads the grant at the same index
        /// of the parallel array; a permission absent from the result counts as Denied.
        /// </summary>
        private Permission checkPermission(string permission, string[] permissions, Permission[] grantResults)
        {
            Permission result = Permission.Denied;
            for (int i = 0, size = permissions.Length; i < size; ++i)
            {
                if (string.Equals(permissions[i], permission))
                {
                    result = grantResults[i];
                    break;
                }
            }

            return result;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // In case we want to handle orientation from manifest explicitly
            var orientation = Resources.Configuration.Orientation;

            // Runtime permission requests exist only from API 23. Below that, permissions come
            // from the manifest at install, so there is nothing to ask.
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                // The task is created unstarted so the continuation is attached before Start. The
                // blocking delay runs on a pool thread, and FromCurrentSynchronizationContext
                // brings the continuation back to the UI thread that OnCreate runs on.
                Task delayTask = new Task(() =>
                {
                    Task.Delay(1000).Wait();
                });
                delayTask.ContinueWith((t) =>
                {
                    StartMainActivity();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                delayTask.Start();

                return;
            }
            StartMainFlow();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == PERMISSION_CODE)
            {
                // The platform delivers empty arrays when the request was interrupted. Both
                // branches still open the main activity, so the app never stays on the launcher.
                if (permissions.Length > 0)
                {
                    foreach (string permission in iPermissionsRequire)
                    {
                        if (checkPermission(permission, permissions, grantResults) == Permission.Denied)
                        {
                            break;
                        }
                    }

                    StartMainActivity();
                }
                else
                {
                    StartMainActivity();
                }
            }
        }

        protected override void OnRestart()
        {
            // Looks like nethier LaunchMode or Theme can work with Launcher Activity so do it
            // on application level
            base.OnRestart();
            Finish();
        }

        protected virtual void StartMainFlow() 
        {
            RequestPermissions(iPermissionsRequire, PERMISSION_CODE);
        }

        /// <summary>
        /// Overrides must return an unstarted task, because StartMainActivity calls Start on it.
        /// Start throws InvalidOperationException on a task that is already running or was made by
        /// Task.Run or an async method.
        /// </summary>
        protected virtual Task WaitForegroundService()
        {
            return new Task(() =>
            {
                
            });
        }

        protected void StartMainActivity()
        {
            var task = WaitForegroundService();
            // Runs on the UI thread once the wait task ends. The launcher's extras, such as
            // notification data, are copied onto the new intent, and Finish drops the launcher
            // from the back stack.
            task.ContinueWith((t) =>
            {
                var myIntent = new Intent(this, TypeOfMainActivity());
                if (Intent.Extras != null)
                {
                    myIntent.PutExtras(Intent);
                }
                myIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                StartActivity(myIntent);
                Finish();
            }, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start();
        }

        protected abstract Type TypeOfMainActivity();
    }
}
