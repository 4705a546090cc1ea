/*
 * Biometric service built on AndroidX BiometricManager. Availability is the manager's result for
 * the authenticator mask 255. Authentication starts a separate biometric activity for a result and
 * turns its result code into a BiometricResult through a TaskCompletionSource. Cancelling goes
 * through a static method on that activity. Also holds a fingerprint dialog fragment that sets a
 * light grey background.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Biometric;
using AndroidX.Core.Content;
using Cyteno.Core.Android;
using Cyteno.Core.Android.Services;
using Cyteno.Core;
using Platform;

namespace com.cyrodor.Access.Droid.Services
{
    public class BiometricServiceDroid : IBiometricService
    {
        private const int BIOMETRIC_SERVICE_REQUEST_CODE = 1001;

        public bool AllowTouchID()
        {
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return false;
            }

            var biometricManager = BiometricManager.From(CytenoActivity.GetContext());
            // Only a CanAuthenticate result of 0, the manager's success code, counts; if the
            // manager is null the comparison fails and the method returns false.
            return biometricManager?.CanAuthenticate(255) == 0;
        }

        public void Cancel()
        {
            com.cyrodor.Access.Droid.Services.Biometric.BiometricActivity.CancelCurrentAuthenticate();
        }

        /// <summary>
        /// Does the same as Cancel: ends whatever authentication the biometric activity is running.
        /// </summary>
        public void StopListening()
        {
            com.cyrodor.Access.Droid.Services.Biometric.BiometricActivity.CancelCurrentAuthenticate();
        }

        public async Task<BiometricResult> BiometricsAuthenticated(string message,bool onlyViberateWhenFail = false, string title = "")
        {
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return BiometricResult.NotAvailable;
            }

            if (BiometricManager.From(CytenoActivity.GetContext())?.CanAuthenticate(255) != 0)
            {
                return BiometricResult.NotAvailable;
            }

            TaskCompletionSource<BiometricResult> completedSource = new TaskCompletionSource<BiometricResult>();

            // The current activity must be BaseMainActivity, because the result comes back through
            // its ActivityResultCallback.
            if (CytenoActivity.GetActivity() is not BaseMainActivity app)
            {
                return BiometricResult.NotAvailable;
            }

            var intent = new Intent(CytenoActivity.GetContext(), typeof(com.cyrodor.Access.Droid.Services.Biometric.BiometricActivity));
            intent.PutExtra(com.cyrodor.Access.Droid.Services.Biometric.BiometricActivity.TITLE_KEY,title);
            intent.PutExtra(com.cyrodor.Access.Droid.Services.Biometric.BiometricActivity.DESCRIPTION_KEY,message);
            app.StartActivityForResult(intent,BIOMETRIC_SERVICE_REQUEST_CODE);
            // This replaces any callback already on the activity. Only this request code completes
            // the task: Canceled maps to Cancelled, Ok to Authenticated, and every other result
            // code to Failed.
            app.ActivityResultCallback = (i, result, arg3) =>
            {
                if (i == BIOMETRIC_SERVICE_REQUEST_CODE)
                {
                    if (result == Result.Canceled)
                    {
                        completedSource.TrySetResult(BiometricResult.Cancelled);
                    }
                    else if (result == Result.Ok)
                    {
                        completedSource.TrySetResult(BiometricResult.Authenticated);
                    }
                    else
                    {
                        completedSource.TrySetResult(BiometricResult.Failed);
                    }
                }
            };

            return await completedSource.Task;
        }

        /// <summary>
        /// Runs the same availability check as AllowTouchID, without the API 23 guard, so it cannot
        /// tell face from fingerprint hardware.
        /// </summary>
        public bool IsFaceID()
        {
            var biometricManager = BiometricManager.From(CytenoActivity.GetContext());
            return biometricManager?.CanAuthenticate(255) == 0;
        }
    }

    public class CustomFingerprintDialog : FingerprintDialogFragment
    {
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Replaces the base view's background with the solid colour RGB 239, 239, 244.
            view.Background = new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Rgb(239, 239, 244));
            return view;
        }
    }
}
