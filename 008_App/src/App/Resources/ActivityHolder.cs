using Android.App;
using Android.Content;
using Android.OS;   

namespace App.Resources
{
    // All client should add this line next to where they call super.onCreate
    // ActivityHolder.Initialize(this);

    public static class ActivityHolder
    {
        private static bool isInitialized;

        private static Activity activity;

        public static Activity CurrentActivity
        {
            get
            {
                return activity;
            }
            private set
            {
                activity = value;
            }
        }

        /// <summary>
        /// Only the first call takes effect; later calls are ignored, so the held activity is never
        /// replaced, even after it is recreated.
        /// </summary>
        public static void Initialize(Activity toInit)
        {
            if (isInitialized)
            {
                return;    
            }

            CurrentActivity = toInit;
            isInitialized = true;
        }
    }
}
