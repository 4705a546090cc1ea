/*
 * Shows a BiometricPrompt from a transparent portrait activity and turns its outcome into the
 * activity result: Ok for success, Canceled for cancellation and FirstUser for failure. Title and
 * description come in as intent extras under TITLE_KEY and DESCRIPTION_KEY. The prompt is kept in
 * a static field so CancelCurrentAuthenticate can stop it from outside. The field is cleared when
 * a result arrives.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.Biometric;
using AndroidX.Fragment.App;
using Java.Lang;
using Xamarin.Forms;
using Cyteno.Core.Extensions;
using Platform;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.Droid.Services.Biometric
{
    [Activity(Theme = "@style/transparent", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BiometricActivity : FragmentActivity
    {
        public static string TITLE_KEY { set; get; } = "title_key";
        public static string DESCRIPTION_KEY { set; get; } = "description_key";
        private static BiometricPrompt currentBio = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var callBack = new BioCallBack();
            callBack.resultAction = (state) =>
            {
                // The result is set and the activity finished on the UI thread. currentBio is
                // cleared first, so a later cancel call does nothing.
                RunOnUiThread(() =>
                {
                {
                    if (state == BiometricResult.Authenticated)
                    {
                        SetResult(Result.Ok);
                    }
                    else if (state == BiometricResult.Cancelled)
                    {
                        SetResult(Result.Canceled);
                    }
                    else
                    {
                        SetResult(Result.FirstUser);
                    }

                    currentBio = null;
                    Finish();
                }
                });
            };

            string description = Intent?.GetStringExtra(DESCRIPTION_KEY);
            string title = Intent?.GetStringExtra(TITLE_KEY);

            // With no title extra, the description is used as the title as well.
            if (title.IsNullOrEmpty())
                title = description;

            currentBio = new BiometricPrompt(this, callBack);
            var promptInfo = new BiometricPrompt.PromptInfo.Builder();
            promptInfo.SetTitle(title);
            promptInfo.SetDescription(description);
            // BiometricPrompt needs negative button text when device credentials are not allowed,
            // and Build throws without it.
            promptInfo.SetNegativeButtonText(TranslationData.CANCEL_BUTTON);

            currentBio.Authenticate(promptInfo.Build());
        }

        public static void CancelCurrentAuthenticate()
        {
            currentBio?.CancelAuthentication();
        }
    }
}
