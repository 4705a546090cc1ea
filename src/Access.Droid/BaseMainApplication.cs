/*
 * Application object that registers itself for activity lifecycle callbacks in its constructor. It
 * uses them to keep CrossCurrentActivity pointing at whichever activity was last created, started
 * or resumed. CrossFingerprint is told to read the current activity from the same place.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Plugin.CurrentActivity;
using Plugin.Fingerprint;

namespace com.cyrodor.Access.Droid
{
    public abstract class BaseMainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        public BaseMainApplication(System.IntPtr javaReference, JniHandleOwnership transfer) 
            : base(javaReference, transfer)
        {
            // Registered in the constructor, before any activity exists, so the very first
            // activity is tracked as well.
            RegisterActivityLifecycleCallbacks(this);

            CrossFingerprint.SetCurrentActivityResolver(() => CrossCurrentActivity.Current.Activity);
        }

        public override void OnCreate()
        {
            base.OnCreate();
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            // Removes the registration made in the constructor.
            UnregisterActivityLifecycleCallbacks(this);
        }

        #region IActivityLifecycleCallbacks Implementation
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {
        }
        #endregion
    }
}
